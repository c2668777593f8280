/*
 * Holds the one shared toolkit state: the main model and its undo history, the DirectX scene, the
 * material list and the animation cache. A main model reaches the view through SetLoadedModel,
 * which always rebuilds the scene's DXModel from LoadedModel and MaterialList. Model-menu edits go
 * through EditMeshes, which changes every mesh in place, records one undo step and then rebuilds.
 * ReloadMaterials refills MaterialList from .lua files and also rebuilds, so the view uses the new
 * list. StartDirectX must run before loading background models or clearing or removing them, since
 * those paths use DXManager without checking it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Grim3d;
using SlimDX;
using GrimrockModelToolkit.Properties;

namespace GrimrockModelToolkit
{
    /// <summary>
    /// The toolkit's state: the loaded model and its undo steps, the DirectX scene, materials and
    /// animations, and the edits the Model menu makes to every mesh.
    /// </summary>
    public class GMToolkit
    {
        /// <summary>
        /// Created once when the type is initialised, so every caller of Instance shares the same
        /// object.
        /// </summary>
        private static GMToolkit mInstance = new GMToolkit();
        public static GMToolkit Instance
        {
            get { return mInstance; }
        }

        public DXManager DXManager { get; private set; }
        public GrimModel LoadedModel { get; private set; }
        public string LoadedFilePath { get; set; }
        /// <summary>
        /// LoadModel and the Assimp import form pass each new main model to LoadItem, and
        /// AddUndoSnapShot passes the current model to AddItem after every edit.
        /// </summary>
        public GMUndoManager<GrimModel> UndoManager = new GMUndoManager<GrimModel>();

        /// <summary>
        /// Rebuilt by ReloadMaterials and handed to every DXModel made here. TempMaterials are
        /// appended at the end of each reload, so they outlast it and follow the .lua materials.
        /// </summary>
        public List<GrimMaterial> MaterialList = new List<GrimMaterial>();
        public List<GrimMaterial> TempMaterials = new List<GrimMaterial>();

        public GrimAnimationCache AnimationCache = new GrimAnimationCache();
        public GrimAnimation LoadedAnimation;
        public float TimeMultiplier = 1.0f;

        public void StartDirectX(IntPtr handle)
        {
            // Until this runs DXManager is null, and RebuildDXModelFromLoadedModel and
            // ReloadMaterials then skip their scene work.
            DXManager = new DXManager(handle);
        }

        /// <summary>
        /// Reads a model. A main model becomes the undo baseline and the loaded model; a
        /// background model joins the scene under its file name. Throws on a bad file.
        /// </summary>
        public GrimModel LoadModel(string path, bool isBackgroundModel)
        {
            GrimModel model = GrimModel.ReadFromPath(path);
            if (isBackgroundModel)
            {
                // Built against the MaterialList of this moment; later rebuilds only replace the
                // main model, not background models.
                DXModel dxModel = new DXModel(DXManager.Device, model, MaterialList);
                dxModel.Name = Path.GetFileName(path);
                DXManager.Scene.BackgroundModels.Add(dxModel);
            }
            else
            {
                // Only a main model is registered with the undo manager and sets LoadedFilePath,
                // so loading a background model leaves both untouched.
                UndoManager.LoadItem(model);
                SetLoadedModel(model);
                LoadedFilePath = path;
            }
            Logger.Instance.Info("Loaded model " + path);
            return model;
        }

        public void SetLoadedModel(GrimModel model)
        {
            LoadedModel = model;
            // Keeps the scene in step with every model swap, whatever the caller.
            RebuildDXModelFromLoadedModel();
        }

        public void RebuildDXModelFromLoadedModel()
        {
            // With no device yet the model is still stored, and its DXModel is made on the next
            // call after StartDirectX.
            if (DXManager == null)
            {
                return;
            }
            if (DXManager.Scene.LoadedModel != null)
            {
                // The old DXModel is disposed before its replacement is made, so none is left
                // undisposed.
                DXManager.Scene.LoadedModel.Dispose();
            }
            // A null LoadedModel leaves the scene with no main model.
            DXManager.Scene.LoadedModel = LoadedModel == null ? null : new DXModel(DXManager.Device, LoadedModel, MaterialList);
        }

        public void AddUndoSnapShot(string description)
        {
            UndoManager.AddItem(LoadedModel, description);
        }

        /// <summary>
        /// Every material defined in the .lua files under the asset pack and dungeon folders,
        /// then the temporary materials.
        /// </summary>
        public void ReloadMaterials()
        {
            MaterialList.Clear();
            // The asset pack folder is read before the dungeon folder. A blank or missing folder
            // is skipped, and materials of the same name in both are all added.
            foreach (string folder in new[] { Settings.Default.AssetPackPath, Settings.Default.DungeonPath })
            {
                if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder))
                {
                    continue;
                }
                foreach (string file in Directory.GetFiles(folder, "*.lua", SearchOption.AllDirectories))
                {
                    // The body runs from the brace to the first closing brace. For example,
                    // defineMaterial{ name = "wall", diffuseMap = "wall.tga" } gives a material
                    // "wall" with DiffuseMap "wall.tga".
                    foreach (Match definition in Regex.Matches(File.ReadAllText(file), @"defineMaterial\s*{([^}]*)}"))
                    {
                        // The word boundary and the equals sign mean a key such as texname is not
                        // taken for the name. Only double-quoted values count, and a definition
                        // without one is skipped.
                        Match name = Regex.Match(definition.Groups[1].Value, @"\bname\s*=\s*""([^""]*)""");
                        if (name.Success)
                        {
                            GrimMaterial material = new GrimMaterial(name.Groups[1].Value);
                            Match diffuse = Regex.Match(definition.Groups[1].Value, @"\bdiffuseMap\s*=\s*""([^""]*)""");
                            // With no diffuseMap key the material keeps a null DiffuseMap.
                            material.DiffuseMap = diffuse.Success ? diffuse.Groups[1].Value : null;
                            MaterialList.Add(material);
                        }
                    }
                }
            }
            MaterialList.AddRange(TempMaterials);
            Logger.Instance.Info("Loaded " + MaterialList.Count + " materials.");
            if (DXManager != null)
            {
                // Cached scene textures are dropped before the main model is rebuilt against the
                // refilled list.
                DXManager.Scene.ClearTextures();
            }
            RebuildDXModelFromLoadedModel();
        }

        public void ClearBackgroundModels()
        {
            // Each model is disposed before the list is emptied.
            foreach (DXModel model in DXManager.Scene.BackgroundModels)
            {
                model.Dispose();
            }
            DXManager.Scene.BackgroundModels.Clear();
        }

        public void RemoveBackgroundModelAtIndex(int index)
        {
            // The index must lie within BackgroundModels. The entry is disposed first, then
            // removed.
            DXManager.Scene.BackgroundModels[index].Dispose();
            DXManager.Scene.BackgroundModels.RemoveAt(index);
        }

        #region Model edits

        /// <summary>
        /// Runs the edit on the mesh data of every mesh node, then records the step and rebuilds
        /// the view's model. False with no model loaded.
        /// </summary>
        private bool EditMeshes(string description, Action<GrimModelMeshData> edit)
        {
            // Nothing is edited and no undo step is recorded in this case.
            if (LoadedModel == null)
            {
                Logger.Instance.Warning(description + ": no model loaded.");
                return false;
            }
            foreach (GrimModelNode node in LoadedModel.Nodes)
            {
                // Nodes without a mesh entity or mesh data are passed over.
                if (node.MeshEntity != null && node.MeshEntity.MeshData != null)
                {
                    edit(node.MeshEntity.MeshData);
                }
            }
            // One undo step covers all meshes of the call. It is recorded even when no node had
            // mesh data.
            AddUndoSnapShot(description);
            RebuildDXModelFromLoadedModel();
            return true;
        }

        private static Vector3 V3(float[] v)
        {
            // Reads only the first three entries, so each array needs at least three.
            return new Vector3(v[0], v[1], v[2]);
        }

        private static float[] ToArray(Vector3 v)
        {
            return new float[] { v.X, v.Y, v.Z };
        }

        /// <summary>
        /// Each vertex normal becomes the normalised sum of the face normals around it, so larger
        /// faces weigh more.
        /// </summary>
        public bool RecalculateNormals()
        {
            return EditMeshes("Recalculated Normals", delegate(GrimModelMeshData data)
            {
                // One float[] per vertex, indexed by the values in data.Indices.
                float[][] positions = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_Position);
                Vector3[] sums = new Vector3[positions.Length];
                // Indices are read in triples, and one or two left at the end are ignored. With
                // seven indices, triangles start at 0 and 3, and the loop stops at 6 because 8 is
                // not below 7.
                for (int i = 0; i + 2 < data.Indices.Length; i += 3)
                {
                    uint a = data.Indices[i], b = data.Indices[i + 1], c = data.Indices[i + 2];
                    // The cross product of two edges is twice the triangle's area long and points
                    // by the a→b→c winding. For a=(0,0,0), b=(1,0,0), c=(0,1,0) it is (0,0,1).
                    Vector3 face = Vector3.Cross(V3(positions[b]) - V3(positions[a]), V3(positions[c]) - V3(positions[a]));
                    sums[a] += face;
                    sums[b] += face;
                    sums[c] += face;
                }
                float[][] normals = new float[positions.Length][];
                for (int i = 0; i < normals.Length; i++)
                {
                    // A vertex in no triangle, or whose sums cancel out, keeps a zero vector and
                    // is not normalised.
                    normals[i] = ToArray(sums[i].Length() > 0.0f ? Vector3.Normalize(sums[i]) : sums[i]);
                }
                // One normal per position replaces the whole normal array.
                data.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_Normal].putVertexDataAsFloatArray(normals);
            });
        }

        public bool FlipVertexNormals()
        {
            return EditMeshes("Flipped Normals", delegate(GrimModelMeshData data)
            {
                float[][] normals = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_Normal);
                foreach (float[] n in normals)
                {
                    for (int i = 0; i < n.Length; i++)
                    {
                        // Every component is negated in place, whatever the array's length.
                        n[i] = -n[i];
                    }
                }
                // A mesh with no normals is left as it is.
                if (normals.Length > 0)
                {
                    data.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_Normal].putVertexDataAsFloatArray(normals);
                }
            });
        }

        /// <summary>
        /// V becomes -V, as the OBJ bridge flips it.
        /// </summary>
        public bool FlipTextureUVs()
        {
            return EditMeshes("Flipped UVs", delegate(GrimModelMeshData data)
            {
                float[][] uvs = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_TexCoord);
                foreach (float[] uv in uvs)
                {
                    uv[1] = -uv[1];
                }
                // A mesh with no texture coordinates is left as it is. Otherwise (0.25, 0.75)
                // becomes (0.25, -0.75).
                if (uvs.Length > 0)
                {
                    data.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_TexCoord].putVertexDataAsFloatArray(uvs);
                }
            });
        }

        /// <summary>
        /// Tangents and bitangents from each triangle's positions and UVs, summed per vertex and
        /// made perpendicular to the normal. False, and logged, when a mesh has no UVs or normals.
        /// </summary>
        public bool RecalculateTangents()
        {
            // Every mesh is checked before any is changed, so a failure leaves the model and the
            // undo history untouched. With no model, EditMeshes logs and returns false.
            if (LoadedModel != null)
            {
                foreach (GrimModelNode node in LoadedModel.Nodes)
                {
                    if (node.MeshEntity != null && node.MeshEntity.MeshData != null &&
                        (GMUtils.VertexSlot(node.MeshEntity.MeshData, GrimModelMeshVertexArray.GMTVA_TexCoord).Length == 0 ||
                         GMUtils.VertexSlot(node.MeshEntity.MeshData, GrimModelMeshVertexArray.GMTVA_Normal).Length == 0))
                    {
                        Logger.Instance.Error("Cannot calculate tangents: node '" + node.Name + "' has no texture coordinates or no normals.");
                        return false;
                    }
                }
            }
            return EditMeshes("Recalculated Tangents", delegate(GrimModelMeshData data)
            {
                float[][] positions = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_Position);
                float[][] uvs = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_TexCoord);
                float[][] normals = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_Normal);
                Vector3[] tangentSums = new Vector3[positions.Length];
                Vector3[] bitangentSums = new Vector3[positions.Length];
                for (int i = 0; i + 2 < data.Indices.Length; i += 3)
                {
                    uint a = data.Indices[i], b = data.Indices[i + 1], c = data.Indices[i + 2];
                    Vector3 e1 = V3(positions[b]) - V3(positions[a]);
                    Vector3 e2 = V3(positions[c]) - V3(positions[a]);
                    float du1 = uvs[b][0] - uvs[a][0], dv1 = uvs[b][1] - uvs[a][1];
                    float du2 = uvs[c][0] - uvs[a][0], dv2 = uvs[c][1] - uvs[a][1];
                    // A zero determinant means the triangle's UVs are collinear. Such a triangle
                    // adds nothing to its vertices.
                    float det = du1 * dv2 - du2 * dv1;
                    if (det == 0.0f)
                    {
                        continue;
                    }
                    // Solves e1 = du1·T + dv1·B and e2 = du2·T + dv2·B. For e1=(1,0,0),
                    // e2=(0,1,0), du1=1, dv1=0, du2=0, dv2=1, det is 1, so T=(1,0,0) and
                    // B=(0,1,0).
                    Vector3 tangent = (e1 * dv2 - e2 * dv1) * (1.0f / det);
                    Vector3 bitangent = (e2 * du1 - e1 * du2) * (1.0f / det);
                    foreach (uint v in new[] { a, b, c })
                    {
                        tangentSums[v] += tangent;
                        bitangentSums[v] += bitangent;
                    }
                }
                float[][] tangents = new float[positions.Length][];
                float[][] bitangents = new float[positions.Length][];
                for (int i = 0; i < positions.Length; i++)
                {
                    Vector3 n = V3(normals[i]);
                    // Removes the part along the normal, taken as unit length. With n=(0,0,1), a
                    // sum of (1,0,1) becomes (1,0,0). The bitangent is made perpendicular to the
                    // normal only, not to the tangent.
                    Vector3 t = tangentSums[i] - n * Vector3.Dot(n, tangentSums[i]);
                    Vector3 bt = bitangentSums[i] - n * Vector3.Dot(n, bitangentSums[i]);
                    // A zero result stays zero rather than being normalised.
                    tangents[i] = ToArray(t.Length() > 0.0f ? Vector3.Normalize(t) : t);
                    bitangents[i] = ToArray(bt.Length() > 0.0f ? Vector3.Normalize(bt) : bt);
                }
                data.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_Tangent].putVertexDataAsFloatArray(tangents);
                data.VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_Bitangent].putVertexDataAsFloatArray(bitangents);
            });
        }

        #endregion
    }
}
