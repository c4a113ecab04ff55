namespace Torritix.Clarity.Controls
{
    public enum GlyphPositionType
    {
        Front
    }
}
