/*
 * Converts a file read through Assimp into a GrimModel, and the file's node animation channels
 * into GrimAnimation objects. Model import walks the Assimp node tree twice from the root. The
 * first pass adds one GrimModelNode per Assimp node, merges the node's meshes into one vertex and
 * index buffer, and records each node's model index in a shared node map. The second pass uses
 * that map to turn bone names into node indices, and writes per-vertex bone indices and weights
 * into the mesh data the first pass built, so it must run after the first. Animations come from a
 * separate import of the file, and small static helpers convert Assimp matrices, vectors,
 * quaternions and names into Grim3d types.
 */
using Grim3d;
using Assimp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GrimrockModelToolkit.FileFormats.Assimp
{
    public class GMTAssimpBridge
    {
        /// <summary>
        /// Each GrimVec3 takes one column of the Assimp matrix from its top three rows, so the
        /// result keeps the upper 3x4 block. A4, B4 and C4 hold the translation, and the bottom row
        /// D1..D4 is dropped.
        /// </summary>
        protected static GrimMat4x3 GrimMatFromMatrix4(Matrix4x4 matrix)
        {
            return new GrimMat4x3(new GrimVec3(matrix.A1, matrix.B1, matrix.C1),
                new GrimVec3(matrix.A2, matrix.B2, matrix.C2), new GrimVec3(matrix.A3, matrix.B3, matrix.C3),
                new GrimVec3(matrix.A4, matrix.B4, matrix.C4));
        }

        protected static GrimVec3 GrimVec3FromVector3D(Vector3D vector)
        {
            return new GrimVec3(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Assimp's quaternion is read by named component, so the W part lands in the last argument
        /// of the Grim constructor.
        /// </summary>
        protected static GrimQuaternion GrimQuaternionFromQuaternion(Quaternion quaternion)
        {
            return new GrimQuaternion(quaternion.X, quaternion.Y, quaternion.Z, quaternion.W);
        }

        /// <summary>
        /// Keeps only ASCII digits and letters, '.', '_', '[', ']' and space, in their original
        /// order; every other character, including '-', ':' and non-ASCII letters, is dropped. For
        /// example, "Body-Mat:01" becomes "BodyMat01", and a name made only of dropped characters
        /// becomes the empty string.
        /// </summary>
        protected static string StringRemoveSpecialChars(string str)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in str)
            {
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == '[' || c == ']' || c == ' ')
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Pads a vertex attribute with zero entries up to count, for the vertices of the meshes
        /// that lack it, and returns it as an array.
        /// </summary>
        protected static float[][] PadVertexData(List<float[]> vertexData, uint count, int dim)
        {
            // The list is grown in place, and nothing is removed when it already holds count or
            // more entries. For example, 4 entries with count 10 and dim 3 gain six zeroed
            // float[3]. Calls made before appending ignore the returned array and rely on this
            // in-place growth.
            while (vertexData.Count < count)
                vertexData.Add(new float[dim]);
            return vertexData.ToArray();
        }

        /// <summary>
        /// Triangulate and MakeLeftHanded are always requested, and the other post-processing steps
        /// follow the options. Any exception thrown during the import or the conversion is logged
        /// and turned into a null result, so null is the only failure signal a caller gets.
        /// </summary>
        public static GrimModel GrimModelFromAssimpPath(string filePath, GMTAssimpBridgeImportOptions importOptions = null)
        {
            if (importOptions == null) importOptions = new GMTAssimpBridgeImportOptions();

            AssimpContext importer = new AssimpContext();

            PostProcessSteps importFlags = PostProcessSteps.Triangulate | PostProcessSteps.MakeLeftHanded;
            if (importOptions.FixInFacingNormals)
                importFlags |= PostProcessSteps.FixInFacingNormals;
            if (importOptions.FlipWindingOrder)
                importFlags |= PostProcessSteps.FlipWindingOrder;
            if (importOptions.FlipUVs)
                importFlags |= PostProcessSteps.FlipUVs;
            if (importOptions.CalculateTangentSpace)
                importFlags |= PostProcessSteps.CalculateTangentSpace;
            if (importOptions.GenerateNormals)
                importFlags |= PostProcessSteps.GenerateNormals;
            if (importOptions.GenerateSmoothNormals)
                importFlags |= PostProcessSteps.GenerateSmoothNormals;
            if (importOptions.OptimizeMeshes)
                importFlags |= PostProcessSteps.OptimizeMeshes;
            if (importOptions.OptimizeGraph)
                importFlags |= PostProcessSteps.OptimizeGraph;

            try
            {
                Scene assimpScene = importer.ImportFile(filePath, importFlags);
                // A null scene is logged and reported as null, just like a thrown exception.
                if (assimpScene == null)
                {
                    Logger.Instance.Error("GMTAssimpBridge: Error loading model: " + filePath);
                    return null;
                }

                return GrimModelFromAssimpScene(assimpScene);
            }
            catch (Exception e)
            {
                Logger.Instance.Error("GMTAssimpBridge: " + e.Message);
            }

            return null;
        }



        /// <summary>
        /// Rejects a scene whose root has no children, even when it has meshes, so meshes attached
        /// only to the root are never imported.
        /// </summary>
        protected static GrimModel GrimModelFromAssimpScene(Scene inModel)
        {
            Logger.Instance.Info("GMTAssimpBridge: Starting conversion of Assimp imported model to GMT Model.");
            
            if (inModel == null)
            {
                Logger.Instance.Error("GMTAssimpBridge: Attempted to convert 'null' scene, cannot continue.");
                return null;
            }

            if (!inModel.HasMeshes || !inModel.RootNode.HasChildren)
            {
                Logger.Instance.Error("GMTAssimpBridge: Attepting to import a scene with no meshes or where the root node has no children.");
                return null;
            }

            GrimModel outModel = new GrimModel();
            Dictionary<Node, int> nodeMap = new Dictionary<Node, int>();

            // The node pass must finish first: the bone pass reads nodeMap and each mesh entity's
            // vertex count, and both of those come only from the node pass.
            AddAssimpNodeToGrimModel(ref inModel, inModel.RootNode, null, ref outModel, ref nodeMap);
            AddNodeBonesToGrimModel(ref inModel, inModel.RootNode, null, ref outModel, ref nodeMap);
            
            return outModel;
        }

        /// <summary>
        /// Works depth-first in pre-order, so a parent is always added before its children and its
        /// index is already in nodeMap when the children look it up; the root gets parent index -1.
        /// A node already in the map adds nothing, but its children are still visited.
        /// </summary>
        protected static void AddAssimpNodeToGrimModel(ref Scene inModel, Node node, Node parent, ref GrimModel outModel, ref Dictionary<Node, int> nodeMap)
        {
            if (node == null || inModel == null || outModel == null) return;
            if (nodeMap == null) nodeMap = new Dictionary<Node, int>();
            
            int newNodeParentIndex = -1;

            if (parent != null && nodeMap.ContainsKey(parent))
                newNodeParentIndex = nodeMap[parent];

            GrimMat4x3 newNodeTransform = GrimMatFromMatrix4(node.Transform);
            GrimModelMeshData meshData = null;
            GrimModelMeshEntity meshEntity = null;
            if (!nodeMap.ContainsKey(node))
            {
                // A node whose meshes all lack faces or vertices gets no mesh entity.
                Scene scene = inModel;
                // The ref parameter is copied to a local because C# lambdas cannot capture ref
                // parameters.
                if (node.MeshIndices.Any(meshIndex => scene.Meshes[meshIndex].HasFaces && scene.Meshes[meshIndex].HasVertices))
                {
                    List<float[]> vertexPosition = new List<float[]>();
                    List<float[]> vertexTexcoord = new List<float[]>();
                    List<float[]> vertexNormal = new List<float[]>();
                    List<float[]> vertexTangent = new List<float[]>();
                    List<float[]> vertexBitangent = new List<float[]>();
                    List<uint> indices = new List<uint>();
                    // Counts the vertices merged so far from earlier meshes of this node. It
                    // serves as the base added to each mesh's face indices and as the target
                    // length when padding attributes.
                    uint currentIndex = 0;

                    List<GrimModelMeshSegment> meshSegments = new List<GrimModelMeshSegment>();

                    foreach (int meshIndex in node.MeshIndices)
                    {
                        Mesh mesh = inModel.Meshes[meshIndex];
                        if (mesh.HasFaces && mesh.HasVertices)
                        {
                            Material meshMat = null;
                            // A material index outside the scene's range leaves meshMat null, and
                            // the segment is then named after the mesh instead.
                            if (mesh.MaterialIndex >= 0 && mesh.MaterialIndex < inModel.MaterialCount)
                                meshMat = inModel.Materials[mesh.MaterialIndex];
                            GrimModelMeshSegment meshSegment = new GrimModelMeshSegment();
                            meshSegment.Material = meshMat != null && meshMat.HasName ? StringRemoveSpecialChars(meshMat.Name) : StringRemoveSpecialChars(mesh.Name);
                            // FirstIndex is the number of indices written before this mesh.
                            meshSegment.FirstIndex = indices.Count;
                            // Starts as the full face count and is reduced for each face skipped
                            // below.
                            meshSegment.TriCount = mesh.FaceCount;


                            for (int i = 0; i < mesh.Vertices.Count; i++)
                                vertexPosition.Add(new [] { mesh.Vertices[i].X, mesh.Vertices[i].Y, mesh.Vertices[i].Z });

                            // Only the first UV channel is carried over. When some meshes of a
                            // node have UVs, normals, tangents or bitangents and others do not, the
                            // vertices of the others get zeros, so every array stays in step with
                            // the positions.
                            if (mesh.HasTextureCoords(0))
                            {
                                var texCoords = mesh.TextureCoordinateChannels[0];
                                // Padding before appending keeps this mesh's UVs aligned with its
                                // positions. If the first mesh has 100 vertices without UVs and
                                // the second has 50 with UVs, 100 zero entries are added before
                                // the 50 real ones.
                                PadVertexData(vertexTexcoord, currentIndex, 2);
                                for (int i = 0; i < texCoords.Count; i++)
                                    vertexTexcoord.Add(new[] { texCoords[i].X, texCoords[i].Y });
                            }

                            if (mesh.HasNormals)
                            {
                                PadVertexData(vertexNormal, currentIndex, 3);
                                for (int i = 0; i < mesh.Vertices.Count; i++)
                                    vertexNormal.Add(new[] { mesh.Normals[i].X, mesh.Normals[i].Y, mesh.Normals[i].Z });
                            }

                            // Tangents whose count differs from the vertex count are treated as
                            // absent, and those vertices are padded with zeros later.
                            if (mesh.Tangents != null && mesh.Tangents.Count == mesh.Vertices.Count)
                            {
                                PadVertexData(vertexTangent, currentIndex, 3);
                                for (int i = 0; i < mesh.Vertices.Count; i++)
                                    vertexTangent.Add(new[] { mesh.Tangents[i].X, mesh.Tangents[i].Y, mesh.Tangents[i].Z });
                            }

                            if (mesh.BiTangents != null && mesh.BiTangents.Count == mesh.Vertices.Count)
                            {
                                PadVertexData(vertexBitangent, currentIndex, 3);
                                for (int i = 0; i < mesh.Vertices.Count; i++)
                                    vertexBitangent.Add(new[] { mesh.BiTangents[i].X, mesh.BiTangents[i].Y, mesh.BiTangents[i].Z });
                            }

                            for (int i = 0; i < mesh.Faces.Count; i++)
                            {
                                Face face = mesh.Faces[i];

                                // Triangulate is always requested, so this should only catch a
                                // face that post-processing could not split, such as a line or a
                                // point. That face is skipped and left out of the segment's count.
                                if (face.Indices == null || face.Indices.Count != 3)
                                {
                                    Logger.Instance.Warning("GMTAssimpBridge: Face found that didn't have 3 indices. Model should be triangulated!");
                                    meshSegment.TriCount--;
                                    continue;
                                }

                                // Face indices are local to their mesh, so they are shifted by the
                                // vertices merged before it. With 100 vertices already merged,
                                // face (0,1,2) becomes (100,101,102).
                                indices.Add(currentIndex + (uint)mesh.Faces[i].Indices[0]);
                                indices.Add(currentIndex + (uint)mesh.Faces[i].Indices[1]);
                                indices.Add(currentIndex + (uint)mesh.Faces[i].Indices[2]);
                            }
                            // This advances after the faces are written, so the indices above use
                            // this mesh's starting offset.
                            currentIndex += (uint)mesh.Vertices.Count;

                            meshSegments.Add(meshSegment);
                        }
                    }
                    meshData = new GrimModelMeshData();
                    meshData.Segments = meshSegments.ToArray();
                    // The merged vertex count sets the length that every attribute array is padded
                    // to and that the bone pass sizes its per-vertex lists by.
                    meshData.NumVertices = (int)currentIndex;
                    meshData.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_Position].putVertexDataAsFloatArray(vertexPosition.ToArray());
                    if (vertexTexcoord.Count > 0)
                        meshData.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_TexCoord].putVertexDataAsFloatArray(PadVertexData(vertexTexcoord, currentIndex, 2));
                    if (vertexNormal.Count > 0)
                        meshData.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_Normal].putVertexDataAsFloatArray(PadVertexData(vertexNormal, currentIndex, 3));
                    if (vertexTangent.Count > 0)
                        meshData.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_Tangent].putVertexDataAsFloatArray(PadVertexData(vertexTangent, currentIndex, 3));
                    if (vertexBitangent.Count > 0)
                        meshData.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_Bitangent].putVertexDataAsFloatArray(PadVertexData(vertexBitangent, currentIndex, 3));
                    meshData.Indices = indices.ToArray();
                    meshEntity = new GrimModelMeshEntity(meshData, null, new GrimVec3(0f, 0f, 0f), true);

                    // The box, center and radius come from the positions just written.
                    meshData.CalculateBoundingData();
                }

                // The name is filtered the same way as animation channel names, which keeps the
                // two matching.
                GrimModelNode newNode = new GrimModelNode(StringRemoveSpecialChars(node.Name), newNodeTransform, newNodeParentIndex, meshEntity);
                outModel.Nodes.Add(newNode);
                // The node was just appended, so the search finds its position at the end of the
                // list. That index becomes the parent index of the node's children and the target
                // index for bones that name this node.
                int newNodeIndex = outModel.Nodes.IndexOf(newNode);
                nodeMap[node] = newNodeIndex;
            }

            // Children are visited even when this node was already mapped, so the whole subtree is
            // reached.
            if (node.HasChildren)
                foreach (Node childNode in node.Children)
                    AddAssimpNodeToGrimModel(ref inModel, childNode, node, ref outModel, ref nodeMap);
        }

        /// <summary>
        /// Adds the bone node to the list once, then climbs through its parents. The climb stops at
        /// the mesh node, at a node sharing the mesh node's parent, or at the root.
        /// </summary>
        protected static void MarkBoneNodeAsNecessary(Node boneNode, Node meshNode, ref List<Node> necessaryNodes)
        {
            if (boneNode == null) return;

            if (!necessaryNodes.Contains(boneNode))
                necessaryNodes.Add(boneNode);

            if (boneNode.Parent != meshNode && boneNode.Parent != meshNode.Parent && boneNode.Parent != null)
                MarkBoneNodeAsNecessary(boneNode.Parent, meshNode, ref necessaryNodes);
        }

        /// <summary>
        /// Visits nodes in the same depth-first order as the node pass and looks each one up in
        /// nodeMap, which holds every node that pass reached.
        /// </summary>
        protected static void AddNodeBonesToGrimModel(ref Scene inModel, Node node, Node parent, ref GrimModel outModel, ref Dictionary<Node, int> nodeMap)
        {
            if (node == null || inModel == null || outModel == null) return;

            // A node that the first pass gave no mesh entity has no vertices to weight.
            if (node.HasMeshes && outModel.Nodes[nodeMap[node]].MeshEntity != null)
            {
                // The mesh data to be updated is the one the node pass created for this same
                // Assimp node.
                GrimModelNode meshNode = outModel.Nodes[nodeMap[node]];
                List<GrimModelBone> bones = new List<GrimModelBone>();

                // One list per merged vertex collects every bone influence from every mesh of the
                // node before the influences are cut to four slots.
                List<int>[] vertexBoneIndices = new List<int>[meshNode.MeshEntity.MeshData.NumVertices];
                List<float>[] vertexBoneWeights = new List<float>[meshNode.MeshEntity.MeshData.NumVertices];
                for (int i = 0; i < vertexBoneWeights.Length; ++i)
                {
                    vertexBoneIndices[i] = new List<int>();
                    vertexBoneWeights[i] = new List<float>();
                }

                uint vertexCounter = 0;
                // Counts the bones added so far across all meshes of this node. Vertex bone
                // indices store this position in MeshEntity.Bones, not a model node index.
                int boneCounter = 0;

                foreach (int meshIndex in node.MeshIndices)
                {
                    Mesh mesh = inModel.Meshes[meshIndex];
                    // The first pass left meshes without faces or vertices out of the buffer.
                    if (!mesh.HasFaces || !mesh.HasVertices)
                        continue;
                    if (mesh.HasBones)
                    {
                        foreach (Bone meshBone in mesh.Bones)
                        {
                            // Bones are matched to nodes by name, searching from the scene root.
                            Node boneNode = inModel.RootNode.FindNode(meshBone.Name);

                            if (boneNode == null)
                            {
                                Logger.Instance.Warning("GMTAssimpBridge: Could not find node associated to bone: '" + meshBone.Name + "'.");
                                // A skipped bone is neither added nor counted, so boneCounter
                                // stays equal to bones.Count.
                                continue;
                            }

                            // nodeMap holds every node the first pass added.
                            Matrix4x4 boneMatrix = meshBone.OffsetMatrix;

                            // The bone records the node's model index together with its offset
                            // matrix.
                            int modelIndex = nodeMap[boneNode];
                            GrimModelBone bone = new GrimModelBone(modelIndex, GrimMatFromMatrix4(boneMatrix));
                           
                            bones.Add(bone);

                            if (meshBone.HasVertexWeights)
                            {
                                for (int vertexWeightIndex = 0; vertexWeightIndex < meshBone.VertexWeightCount; ++vertexWeightIndex)
                                {
                                    VertexWeight vertexWeight = meshBone.VertexWeights[vertexWeightIndex];
                                    // VertexID is local to the mesh. With 100 vertices from
                                    // earlier meshes, VertexID 7 maps to merged vertex 107.
                                    int vertexIndex = (int)vertexCounter + (int)vertexWeight.VertexID;
                                    vertexBoneIndices[vertexIndex].Add(boneCounter);
                                    vertexBoneWeights[vertexIndex].Add(vertexWeight.Weight);
                                }
                            }

                            ++boneCounter;
                        }
                    }

                    // The offset advances for every mesh the first pass kept, whether or not it has
                    // bones, so it stays in step with the merged vertex order.
                    vertexCounter += (uint)mesh.VertexCount;
                }

                // Each vertex keeps at most four influences, in the order they were collected, and
                // any further ones are dropped; the kept weights are not renormalized. Unused
                // slots get bone index 0 with weight 0, and a vertex that no bone touches ends up
                // all zeros.
                float[][] meshVertexBoneWeights = new float[meshNode.MeshEntity.MeshData.NumVertices][];
                int [][] meshVertexBoneIndices = new int[meshNode.MeshEntity.MeshData.NumVertices][];
                for (int vertexIndex = 0; vertexIndex < meshNode.MeshEntity.MeshData.NumVertices; ++vertexIndex)
                {
                    meshVertexBoneWeights[vertexIndex] = new float[4];
                    meshVertexBoneWeights[vertexIndex][0] = vertexBoneWeights[vertexIndex].Count > 0 ? vertexBoneWeights[vertexIndex][0] : 0f;
                    meshVertexBoneWeights[vertexIndex][1] = vertexBoneWeights[vertexIndex].Count > 1 ? vertexBoneWeights[vertexIndex][1] : 0f;
                    meshVertexBoneWeights[vertexIndex][2] = vertexBoneWeights[vertexIndex].Count > 2 ? vertexBoneWeights[vertexIndex][2] : 0f;
                    meshVertexBoneWeights[vertexIndex][3] = vertexBoneWeights[vertexIndex].Count > 3 ? vertexBoneWeights[vertexIndex][3] : 0f;

                    meshVertexBoneIndices[vertexIndex] = new int[4];
                    meshVertexBoneIndices[vertexIndex][0] = vertexBoneIndices[vertexIndex].Count > 0 ? vertexBoneIndices[vertexIndex][0] : 0;
                    meshVertexBoneIndices[vertexIndex][1] = vertexBoneIndices[vertexIndex].Count > 1 ? vertexBoneIndices[vertexIndex][1] : 0;
                    meshVertexBoneIndices[vertexIndex][2] = vertexBoneIndices[vertexIndex].Count > 2 ? vertexBoneIndices[vertexIndex][2] : 0;
                    meshVertexBoneIndices[vertexIndex][3] = vertexBoneIndices[vertexIndex].Count > 3 ? vertexBoneIndices[vertexIndex][3] : 0;
                }
                // Both arrays are written even when no mesh of the node had bones.
                meshNode.MeshEntity.MeshData.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_BoneIndices].putVertexDataAsInt32Array(meshVertexBoneIndices);
                meshNode.MeshEntity.MeshData.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_BoneWeights].putVertexDataAsFloatArray(meshVertexBoneWeights);
                // The array order matches boneCounter, so the per-vertex indices written above
                // refer into this array.
                meshNode.MeshEntity.Bones = bones.ToArray();
            }

            // Recursion covers every descendant, matching the node pass.
            if (node.HasChildren)
                foreach (Node childNode in node.Children)
                    AddNodeBonesToGrimModel(ref inModel, childNode, node, ref outModel, ref nodeMap);
        }

        /// <summary>
        /// Uses a fixed set of post-processing steps, independent of the model import options. The
        /// import is not wrapped in a try block here, so exceptions reach the caller.
        /// </summary>
        public static List<GrimAnimation> GrimAnimationsFromAssimpPath(string filePath)
        {
            AssimpContext importer = new AssimpContext();

            Scene assimpScene = importer.ImportFile(filePath, PostProcessSteps.MakeLeftHanded | PostProcessSteps.FlipUVs | PostProcessSteps.FlipWindingOrder | PostProcessSteps.Triangulate);
            if (assimpScene == null)
            {
                Logger.Instance.Error("GMTAssimpBridge: Error loading model: " + filePath);
                return null;
            }

            List<GrimAnimation> grimAnimations = GrimAnimationsFromAssimpScene(assimpScene);
            for(int i = 0; i < grimAnimations.Count; ++i)
            {
                // Every animation from the file is tagged with the path it was loaded from.
                grimAnimations[i].OriginalFilePath = filePath;
            }

            return grimAnimations;
        }

        protected static List<GrimAnimation> GrimAnimationsFromAssimpScene(Scene model)
        {
            Logger.Instance.Info("GMTAssimpBridge: Loading animations from Assimp Scene.");

            List<GrimAnimation> animations = new List<GrimAnimation>();

            // A null scene or one with no animations yields an empty list, not null.
            if (model == null || !model.HasAnimations)
                return animations;

            foreach(Animation anim in model.Animations)
            {
                // Animations without node channels produce nothing.
                if(!anim.HasNodeAnimations)
                    continue;

                List<GrimAnimationItem> animationItems = new List<GrimAnimationItem>();
                foreach(NodeAnimationChannel channel in anim.NodeAnimationChannels)
                {
                    // The frame count is the longest of the three key lists, and frames are taken
                    // by list position; key times are not read. For example, 10 position keys, 1
                    // rotation key and 0 scaling keys give 10 frames in which the rotation holds
                    // its single key and the scale stays at 1.
                    int animationFrames = Math.Max(Math.Max(channel.PositionKeyCount, channel.RotationKeyCount), channel.ScalingKeyCount);
                    // A channel with no keys in any list is skipped, which leaves it out of the
                    // animation.
                    if (animationFrames == 0) continue;

                    GrimAnimationKeyFrame[] keyFrames = new GrimAnimationKeyFrame[animationFrames];
                    for (int i = 0; i < animationFrames; i++)
                    {
                        // A shorter key list holds its last key; a list without keys gives zero
                        // translation, the identity rotation and unit scale.
                        Vector3D translation = channel.PositionKeyCount > 0 ? channel.PositionKeys[Math.Min(i, channel.PositionKeyCount - 1)].Value : new Vector3D();
                        Quaternion rotation = channel.RotationKeyCount > 0 ? channel.RotationKeys[Math.Min(i, channel.RotationKeyCount - 1)].Value : new Quaternion { W = 1.0f };
                        Vector3D scale = channel.ScalingKeyCount > 0 ? channel.ScalingKeys[Math.Min(i, channel.ScalingKeyCount - 1)].Value : new Vector3D { X = 1.0f, Y = 1.0f, Z = 1.0f };
                        keyFrames[i] = new GrimAnimationKeyFrame(GrimVec3FromVector3D(translation), GrimQuaternionFromQuaternion(rotation), GrimVec3FromVector3D(scale));
                    }

                    // The channel is tied to a model node by its filtered name.
                    GrimAnimationItem animItem = new GrimAnimationItem(StringRemoveSpecialChars(channel.NodeName), keyFrames);
                    animationItems.Add(animItem);
                }

                // An animation whose channels all have no keys is skipped.
                if (animationItems.Count == 0)
                    continue;

                // A rate of zero or below falls back to 30 ticks per second.
                float animationSpeed = anim.TicksPerSecond > 0.0 ? (float)anim.TicksPerSecond : 30.0f;
                // The frame count comes from the first channel only.
                GrimAnimation outAnimation = new GrimAnimation(StringRemoveSpecialChars(anim.Name), animationSpeed, animationItems[0].KeyFrames.Length, animationItems.ToArray());
                animations.Add(outAnimation);
            }

            return animations;
        }
    }
}
