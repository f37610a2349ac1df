namespace EULumdatReader
{
    /// <summary>
    /// A point or direction in the plane's 3D frame.
    /// </summary>
    public struct Vector3D
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
