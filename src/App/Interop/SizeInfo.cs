namespace App.Interop
{
    /// <summary>
    /// Field order sets the marshalled layout, so Width must stay before Height.
    /// </summary>
    public struct SizeInfo
    {
        public int Width;
        public int Height;		
    }
}
