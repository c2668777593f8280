/*
 * Holds the 1-based vertex, texture and normal indexes of one face corner, where 0 means that
 * index is absent.
 */
namespace GrimrockModelToolkit.FileFormats.Obj
{
    public class GMTObjModelFacePoint
    {
        public uint vertexIndex = 0;
        public uint textureIndex = 0;
        public uint normalIndex = 0;

        public GMTObjModelFacePoint()
        {
        }

        public GMTObjModelFacePoint(uint vertex, uint texture, uint normal)
        {
            vertexIndex = vertex;
            textureIndex = texture;
            normalIndex = normal;
        }
    }
}
