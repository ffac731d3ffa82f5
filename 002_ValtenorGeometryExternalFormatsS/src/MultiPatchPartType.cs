/*
 * Gives each kind of multipatch part its fixed numeric code, 0 to 5.
 */
namespace Valtenor.Geometry.ExternalFormats.Shapefiles
{
    public enum MultiPatchPartType
    {
        TriangleStrip = 0,
        TriangleFan = 1,
        OuterRing = 2,
        InnerRing = 3,
        FirstRing = 4,
        Ring = 5
    }
}
