namespace SelbeZo.UI
{
    public partial class EvaluationPanel
    {
    /// <summary>
    /// A calculation plane of a room (A.LS in A.PP) with the luminance statistics (A.DS) it keeps
    /// for a scene; the core sets no limits on a plane and treats no result as Lambertian.
    /// </summary>
    internal sealed class CalculationPlane
    {
        private readonly A.LS plane;
        private A.DS data = new A.DS();

        public CalculationPlane(A.LS plane)
        {
            this.plane = plane;
        }

        public bool Visible { get { return plane.U; } }
        public bool NodeUpdateStatusValid { get; set; }
        public float AverageValue { get { return data.C; } }
        public float MinimumValue { get { return data.D; } }
        public float MaximumValue { get { return data.S; } }
        public float AverageLimit { get { return -1f; } }
        public float MinimumLimit { get { return -1f; } }
        public float MaximumLimit { get { return -1f; } }
        public bool IsResultsLambertian { get { return false; } }
        public float Reflectance { get { return 100f; } }

        public void InvalidateResults() { plane.QP(); }

        /// <summary>Selects the statistics of the scene; the returned data converts nothing.</summary>
        public PlaneData GetData(int sceneId)
        {
            data = plane.WP(sceneId);
            return new PlaneData();
        }

        internal sealed class PlaneData
        {
            public void ReadContent() { }
            public float ConvertAverage(float value) { return value; }
            public float ConvertMinimum(float value) { return value; }
            public float ConvertMaximum(float value) { return value; }
        }
    }
    }
}
