using System.Collections.Generic;

namespace SelbeZo.UI
{
    /// <summary>
    /// LoLiMReferencer: puts a facade copied from the project into a room. The core pastes the
    /// facade node there (A.PP.GL).
    /// </summary>
    internal sealed class LoLiMReferencer
    {
        public void AddImportedFacade(int facadeId, int roomId)
        {
            A.KL facade = A.PP.JM.XM(facadeId);
            if (facade != null)
                A.PP.JM.GL(facade.Q, new List<A.PX> { new A.PX(Data.VirtualNodeType.Node, facadeId) }, roomId);
        }
    }
}
