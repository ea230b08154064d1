namespace App.Interop
{
    /// <summary>
    /// Field order sets the marshalled layout, so X must stay before Y.
    /// </summary>
    public struct POINT
    {
        public int X;
        public int Y;		
    }
}
