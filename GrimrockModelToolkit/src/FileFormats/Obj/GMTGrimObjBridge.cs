/*
 * Converts between the OBJ object model and the engine's GrimModel, in both directions.
 * GrimModelFromObjModel first computes an axis-aligned bounding box. It then walks every non-empty
 * group, fans each face into triangles and turns every distinct vertex/texture/normal index triple
 * into one output vertex, so the position, texture and normal streams share a single index buffer.
 * Each group becomes one mesh segment. ObjModelFromGrimModelNode goes the other way: it copies the
 * single-index vertex streams into OBJ lists and rebuilds one group of triangles per segment. Both
 * directions negate the second texture coordinate, so a round trip restores its original sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GMTControls;

namespace GrimrockModelToolkit.FileFormats.Obj
{
    public class GMTGrimObjBridge
    {
        /// <summary>
        /// Logs and returns null when the model or its vertex list is missing or empty; otherwise
        /// returns a model with one node holding one mesh. Throws if a triangulated face does not
        /// have exactly three points. Face indexes are read as 1-based OBJ indexes into Vertices,
        /// TextureCoords and Normals.
        /// </summary>
        public static Grim3d.GrimModel GrimModelFromObjModel(GMTObjModel inModel)
        {
            Grim3d.Logger.Instance.Info("GMTGrimObjBridge: Starting conversion of OBJ Model to Grim Model.");

            if (inModel == null)
            {
                Grim3d.Logger.Instance.Error("No OBJ model provided for conversion to GrimModel in GrimModelFromObjModel().");
                return null;
            }

            if (inModel.Vertices == null || inModel.Vertices.Count == 0)
            {
                Grim3d.Logger.Instance.Error("No vertices were found in OBJ file in GrimModelFromObjModel().");
                return null;
            }

            List<float[]> pos = new List<float[]>();
            List<float[]> tex = new List<float[]>();
            List<float[]> norm = new List<float[]>();

            // Both corners start at the first vertex rather than at extreme values, so the box is
            // exact even when all coordinates are positive or all are negative. The box covers
            // every vertex in the list, including vertices that no face uses.
            Grim3d.GrimVec3 minBound = new Grim3d.GrimVec3(inModel.Vertices[0].X, inModel.Vertices[0].Y, inModel.Vertices[0].Z);
            Grim3d.GrimVec3 maxBound = new Grim3d.GrimVec3(inModel.Vertices[0].X, inModel.Vertices[0].Y, inModel.Vertices[0].Z);

            for (int i = 0; i < inModel.Vertices.Count; i++)
            {
                if (inModel.Vertices[i].X < minBound.X) { minBound.X = inModel.Vertices[i].X; }
                if (inModel.Vertices[i].Y < minBound.Y) { minBound.Y = inModel.Vertices[i].Y; }
                if (inModel.Vertices[i].Z < minBound.Z) { minBound.Z = inModel.Vertices[i].Z; }

                if (inModel.Vertices[i].X > maxBound.X) { maxBound.X = inModel.Vertices[i].X; }
                if (inModel.Vertices[i].Y > maxBound.Y) { maxBound.Y = inModel.Vertices[i].Y; }
                if (inModel.Vertices[i].Z > maxBound.Z) { maxBound.Z = inModel.Vertices[i].Z; }
            }

            Grim3d.Logger.Instance.Info("GMTGrimObjBridge: Calculated Bounding Box as " + minBound.ToString() + " -> " + maxBound.ToString());

            List<uint> indexes = new List<uint>();
            List<Grim3d.GrimModelMeshSegment> segments = new List<Grim3d.GrimModelMeshSegment>();
            // indI is the index to the face we're parsing, used for segmens not vertexes
            int indI = 0;

            // need to list all the combinations
            Dictionary<string, uint> vCache = new Dictionary<string, uint>();

            // Groups without faces add no segment. A face that the reader put into several groups
            // is emitted once per group, so its triangles appear in each of those segments.
            foreach (GMTObjModelGroup group in inModel.Groups)
            {
                if (group.Faces.Count == 0)
                {
                    continue;
                }

                Grim3d.GrimModelMeshSegment seg = new Grim3d.GrimModelMeshSegment();
                seg.Material = group.MaterialName;
                // FirstIndex and TriCount are measured in index-buffer entries, not vertices. indI
                // advances once per triangle corner and keeps counting across all segments.
                seg.FirstIndex = indI;

                foreach (GMTObjModelFace face in group.Faces)
                {
                    // A face with fewer than three points comes back as an empty list and adds
                    // nothing.
                    List<GMTObjModelFace> faceTris = face.GetTriangulatedFaces();

                    foreach (GMTObjModelFace faceTri in faceTris)
                    {
                        for (int face_i = 0; face_i < 3; face_i++)
                        {
                            if (faceTri.FacePoints.Count != 3)
                            {
                                throw (new Exception("GMTGrimObjBridge: Tri Face should have exactly 3 points."));
                            }

                            GMTObjModelFacePoint pt = faceTri.FacePoints[face_i];

                            // The cache key is the full index triple. Points "3/1/2" and "3/5/2"
                            // therefore become two output vertices, while a repeated "3/1/2"
                            // reuses the first one. Output vertex numbers are 0-based positions in
                            // pos.
                            string ic = String.Format("{0},{1},{2}", pt.vertexIndex, pt.textureIndex, pt.normalIndex);
                            if (vCache.ContainsKey(ic))
                            {
                                // this index combination already exists, just use that

                                indexes.Add(vCache[ic]);
                            }
                            else
                            {
                                // this index combination is new, add it to our vertex buffers and use that new index
                                
                                pos.Add(inModel.Vertices[(int)pt.vertexIndex - 1].ToThreeFloatArray());
                                // An index of 0 means the point had no texture or normal. Skipping
                                // it leaves tex or norm shorter than pos, and later that whole
                                // stream is dropped.
                                if (pt.textureIndex > 0)
                                {
                                    tex.Add(inModel.TextureCoords[(int)pt.textureIndex - 1].ToTwoFloatArray());
                                }
                                if (pt.normalIndex > 0)
                                {
                                    norm.Add(inModel.Normals[(int)pt.normalIndex - 1].ToFloatArray());
                                }

                                // pos grows by exactly one entry per new key, so this index stays
                                // in step with the position stream even when tex or norm were
                                // skipped.
                                uint idx = (uint)(pos.Count - 1);
                                vCache[ic] = idx;
                                indexes.Add(idx);
                            }

                            indI++;
                        }
                    }
                }

                // Example: a segment that starts at index 6 and ends with indI at 18 holds (18 -
                // 6) / 3 = 4 triangles.
                seg.TriCount = (indI - seg.FirstIndex) / 3;
                segments.Add(seg);

                Grim3d.Logger.Instance.Info("GMTGrimObjBridge: Read segment starting at " + seg.FirstIndex + " with " + seg.TriCount + " triangles.");
            }


            // Invert the Y coordinate of the OBJ model's texture coordinates.

            for (int idx = 0; idx < tex.Count; idx++)
            {
                // This runs once, after all segments are read, so each stored texture coordinate
                // is flipped exactly once.
                tex[idx][1] = -(tex[idx][1]);
            }

            Grim3d.Logger.Instance.Info("GMTGrimObjBridge: Creating new mesh with " + indexes.Count + " indices.");
            
            Grim3d.GrimModelMeshData md = new Grim3d.GrimModelMeshData();

            md.NumVertices = pos.Count;
            md.Indices = indexes.ToArray();
            md.Segments = segments.ToArray();

            md.BoundMin = minBound;
            md.BoundMax = maxBound;
            // The center is the midpoint of the box; for example, min (-1, 0, 2) and max (3, 4, 2)
            // give (1, 2, 2).
            md.BoundCenter = new Grim3d.GrimVec3
                ((minBound.X + maxBound.X) * 0.5f, (minBound.Y + maxBound.Y) * 0.5f, (minBound.Z + maxBound.Z) * 0.5f);

            // The radius is the distance from the center to a corner, so the sphere holds every
            // vertex.
            md.BoundRadius = new Grim3d.GrimVec3(md.BoundMax.X - md.BoundMin.X, md.BoundMax.Y - md.BoundMin.Y, md.BoundMax.Z - md.BoundMin.Z).Length() * 0.5f;

            // Positions are always written, and their count is the length that the texture and
            // normal streams must match to be written too.
            md.VertexArrays[(int)Grim3d.GrimModelMeshVertexArray.GMTVA_Position].putVertexDataAsFloatArray(pos.ToArray());
            if (tex != null && tex.Count == pos.Count)
            {
                md.VertexArrays[(int)Grim3d.GrimModelMeshVertexArray.GMTVA_TexCoord].putVertexDataAsFloatArray(tex.ToArray());
            }
            else
            {
                Grim3d.Logger.Instance.Info("GMTGrimObjBridge: The number of tex coords does not equal the number of vertices, not writing texture coors to model.");
            }

            if (norm != null && norm.Count == pos.Count)
            {
                md.VertexArrays[(int)Grim3d.GrimModelMeshVertexArray.GMTVA_Normal].putVertexDataAsFloatArray(norm.ToArray());
            }
            else
            {
                Grim3d.Logger.Instance.Info("GMTGrimObjBridge: The number of normals does not equal the number of vertices, not writing normals to model.");
            }

            Grim3d.GrimModelMeshEntity ent = new Grim3d.GrimModelMeshEntity(md, null, new Grim3d.GrimVec3(), true);

            // The whole OBJ model becomes one node named "MainObject" with an identity transform,
            // so all its groups land in the same mesh as separate segments.
            Grim3d.GrimModelNode node = new Grim3d.GrimModelNode("MainObject", Grim3d.GrimMat4x3.IdentityMatrix(), 0, ent);
            Grim3d.GrimModel gm = new Grim3d.GrimModel();
            gm.Nodes.Add(node);

            Grim3d.Logger.Instance.Info("GMTGrimObjBridge: Finished converting OBJ model to GrimModel.");
            
            return gm;
        }

        /// <summary>
        /// Logs and returns null when the node, its mesh entity or its mesh data is missing. The
        /// result has one vertex entry per Grim vertex, and its initial "default" group stays empty
        /// because segments become new groups.
        /// </summary>
        public static GMTObjModel ObjModelFromGrimModelNode(Grim3d.GrimModelNode inNode)
        {
            Grim3d.Logger.Instance.Info("GMTGrimObjBridge: Converting node from GrimModel to OBJ model.");

            if (inNode == null)
            {
                Grim3d.Logger.Instance.Error("No model node provided in ObjModelFromGrimModelNode().");
                return null;
            }

            if (inNode.MeshEntity == null || inNode.MeshEntity.MeshData == null)
            {
                Grim3d.Logger.Instance.Error("No mesh entity or mesh data found on node in ObjModelFromGrimModelNode().");
                return null;
            }


            Grim3d.GrimModelMeshData meshData = inNode.MeshEntity.MeshData;
            GMTObjModel objModel = new GMTObjModel();


            // Each array holds one float array per vertex. Positions are read through index 2 and
            // texture coordinates through index 1.
            float[][] vertArray = meshData.VertexArrays[(int)Grim3d.GrimModelMeshVertexArray.GMTVA_Position].getVertexDataAsFloatArray();
            float[][] texArray = meshData.VertexArrays[(int)Grim3d.GrimModelMeshVertexArray.GMTVA_TexCoord].getVertexDataAsFloatArray();
            float[][] normArray = meshData.VertexArrays[(int)Grim3d.GrimModelMeshVertexArray.GMTVA_Normal].getVertexDataAsFloatArray();

            // Invert the Y coordinate of the GrimModel's texture coordinates when loading into OBJ model.

            for(int idx=0; idx<texArray.Length; idx++) {
                // This writes into texArray before it is copied into TextureCoords below, so the
                // OBJ receives the flipped values.
                texArray[idx][1] = -(texArray[idx][1]);
            }


            // A texture or normal stream without entries is left out, and faces then point at no
            // texture coordinate or normal (index 0).
            bool hasTex = texArray.Length > 0;
            bool hasNorm = normArray.Length > 0;
            // The loop runs to NumVertices, so the position array, and the texture and normal
            // arrays when present, need at least that many entries. Vertices get W = 0 and texture
            // coordinates get Z = 0, which lets Write drop those components.
            for (int vi = 0; vi < meshData.NumVertices; vi++)
            {
                objModel.Vertices.Add(new GMTObjVec4(vertArray[vi][0], vertArray[vi][1], vertArray[vi][2], 0));
                if (hasTex) objModel.TextureCoords.Add(new GMTObjVec3(texArray[vi][0], texArray[vi][1], 0));
                if (hasNorm) objModel.Normals.Add(new GMTObjVec3(normArray[vi][0], normArray[vi][1], normArray[vi][2]));
            }

            foreach (Grim3d.GrimModelMeshSegment seg in meshData.Segments)
            {
                string groupName = seg.Material;
                int groupIndex = 1;
                // Segments that share a material get distinct group names: two "stone" segments
                // become "stone" and "stone_1". A segment with material "default" becomes
                // "default_1", because the empty default group already holds that name.
                while (objModel.Groups.Find(g => g.GroupName == groupName) != null)
                {
                    groupName = seg.Material + "_" + groupIndex;
                    groupIndex++;
                }
                GMTObjModelGroup group = new GMTObjModelGroup(groupName);
                group.MaterialName = seg.Material;

                int startI = seg.FirstIndex;
                // A segment covers TriCount * 3 consecutive index entries starting at FirstIndex.
                int endI = startI + (seg.TriCount * 3);
                for (int ind = startI; ind < endI; ind += 3)
                {
                    // Each corner of the triangle reuses its single index for all three attributes.
                    uint corner1 = meshData.Indices[ind] + 1; // +1 because .obj indexes start at 1
                    uint corner2 = meshData.Indices[ind+1] + 1;  //	||
                    uint corner3 = meshData.Indices[ind+2] + 1;  //||

                    // A missing stream gets 0, and Write then prints the point as "v", "v/t" or
                    // "v//n" accordingly.
                    GMTObjModelFacePoint pt1 = new GMTObjModelFacePoint(corner1, hasTex ? corner1 : 0, hasNorm ? corner1 : 0);
                    GMTObjModelFacePoint pt2 = new GMTObjModelFacePoint(corner2, hasTex ? corner2 : 0, hasNorm ? corner2 : 0);
                    GMTObjModelFacePoint pt3 = new GMTObjModelFacePoint(corner3, hasTex ? corner3 : 0, hasNorm ? corner3 : 0);

                    GMTObjModelFace f = new GMTObjModelFace(pt1, pt2, pt3);
                    group.Faces.Add(f);
                }

                objModel.Groups.Add(group);
            }

            Grim3d.Logger.Instance.Info("GMTGrimObjBridge: Finished converting GrimModel node to OBJ model.");

            return objModel;
        }
    }
}
