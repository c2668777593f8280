/*
 * A named set of faces and the material they use; the name passed to the constructor replaces the
 * "default" initializer.
 */
using System.Collections.Generic;

namespace GrimrockModelToolkit.FileFormats.Obj
{
    public class GMTObjModelGroup
    {
        public List<GMTObjModelFace> Faces = new List<GMTObjModelFace>();
        public string GroupName = "default";
        public string MaterialName = "OBJDefault";

        public GMTObjModelGroup(string name)
        {
            GroupName = name;
        }
    }
}
