/*
 * Checks the rules beneath the window's jobs without going through its controls. These are
 * GMUndoManager's step order, captions and copies, and the order in which GMToolkit gathers
 * materials from the pack, the dungeon folder and its temporary list. Model edits must refuse when
 * no model is loaded or mesh data is missing. The OBJ and Assimp bridges turn files into GrimModel
 * meshes and animations and back. Test files come from Data.Write and temp folders; DungeonPath is
 * reset by the test that changes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Grim3d;
using GrimrockModelToolkit.FileFormats.Assimp;
using GrimrockModelToolkit.FileFormats.Obj;
using GrimrockModelToolkit.Properties;
using Xunit;

namespace GrimrockModelToolkit.Tests
{
    /// <summary>
    /// The rules the toolkit's jobs rest on: undo steps, the material library, the OBJ and
    /// Assimp bridges.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Builds a one-node model whose node, a root with parent -1 and no mesh, is named to tell
        /// undo states apart.
        /// </summary>
        static GrimModel Named(string name)
        {
            GrimModel model = new GrimModel();
            model.AddNode(new GrimModelNode(name, new GrimMat4x3(), -1, null));
            return model;
        }

        [Fact]
        public void UndoRedoKeepOrderCaptionsAndCopies()
        {
            // The handler is attached before any call so that every state change is counted;
            // reverting with nothing loaded gives null.
            GMUndoManager<GrimModel> undo = new GMUndoManager<GrimModel>();
            int changes = 0;
            undo.StateChangedEvent += delegate { changes++; };
            Assert.Null(undo.RevertToLoadedItem());

            // Renaming the loaded model after LoadItem doesn't reach the manager, because undoing
            // every step below still gives a.
            GrimModel loaded = Named("a");
            undo.LoadItem(loaded);
            loaded.Nodes[0].Name = "edited after load";
            undo.AddItem(Named("b"), "to b");
            undo.AddItem(Named("c"), "to c");
            Assert.Equal(2, undo.GetUndoStepCount());
            Assert.Equal("to c", undo.GetLastUndoStepDescription());

            // Only two steps exist, so Undo(3) returns null. Undo(2) goes back past both to the
            // loaded state, leaving "to b" as the next redo.
            Assert.Null(undo.Undo(3));
            GrimModel back = undo.Undo(2);
            Assert.Equal("a", back.Nodes[0].Name);
            Assert.Equal("to b", undo.GetNextRedoStepDescription());
            // Renaming the returned model to x changes nothing the manager holds; Undo(1) after
            // Redo(1) still gives a, so returned models are copies.
            back.Nodes[0].Name = "x";
            Assert.Equal("b", undo.Redo(1).Nodes[0].Name);
            Assert.Equal("a", undo.Undo(1).Nodes[0].Name);

            // a new step drops the steps that could be redone
            undo.AddItem(Named("d"), "to d");
            // After AddItem d nothing can be redone, and reverting returns the loaded a with no
            // undo steps left.
            Assert.Equal(0, undo.GetRedoStepCount());
            Assert.Null(undo.Redo(1));
            Assert.Equal("a", undo.RevertToLoadedItem().Nodes[0].Name);
            Assert.Equal(0, undo.GetUndoStepCount());
            // Eight events come from LoadItem, three AddItem calls, two undos, one redo and the
            // revert; the calls that returned null raised none.
            Assert.Equal(8, changes);
        }

        [Fact]
        public void MaterialLibraryReadsEveryDefinitionThenTheTemporaryOnes()
        {
            string pack = Ui.TempDir(), dungeon = Ui.TempDir();
            Directory.CreateDirectory(Path.Combine(pack, "scripts"));
            File.WriteAllText(Path.Combine(pack, "scripts", "materials.lua"),
                "-- materials\ndefineMaterial{\n  name = \"wall\",\n  diffuseMap = \"assets/textures/wall_dif.tga\",\n  glossiness = 20,\n}\n" +
                "defineObject{ name = \"not_a_material\" }\ndefineMaterial{ diffuseMap = \"a.tga\", name = \"floor\" }\n");
            // The pack's scripts/materials.lua holds two materials with a defineObject between
            // them, the second with its fields in the other order. The dungeon folder has one
            // material in mod.lua and one in notes.txt, which isn't read.
            File.WriteAllText(Path.Combine(dungeon, "mod.lua"), "defineMaterial{ name = \"plain\" }");
            File.WriteAllText(Path.Combine(dungeon, "notes.txt"), "defineMaterial{ name = \"ignored\" }");
            GMToolkit toolkit = new GMToolkit();
            // The temporary material comes last, after the pack's and the dungeon's definitions,
            // each in file order.
            toolkit.TempMaterials.Add(new GrimMaterial("temp"));
            Settings.Default.AssetPackPath = pack;
            Settings.Default.DungeonPath = dungeon;
            toolkit.ReloadMaterials();
            Assert.Equal(new[] { "wall", "floor", "plain", "temp" }, toolkit.MaterialList.Select(m => m.Name));
            Assert.Equal("assets/textures/wall_dif.tga", toolkit.MaterialList[0].DiffuseMap);
            Assert.Equal("a.tga", toolkit.MaterialList[1].DiffuseMap);
            // plain defines no diffuseMap, so its DiffuseMap stays null.
            Assert.Null(toolkit.MaterialList[2].DiffuseMap);

            // A dungeon folder that doesn't exist is skipped without error: wall, floor and temp
            // remain.
            Settings.Default.DungeonPath = Path.Combine(dungeon, "missing");
            toolkit.ReloadMaterials();
            Assert.Equal(3, toolkit.MaterialList.Count);
            Settings.Default.DungeonPath = "";
        }

        [Fact]
        public void ModelEditsNeedAModelAndTangentsNeedUVsAndNormals()
        {
            GMToolkit toolkit = new GMToolkit();
            // With no loaded model both edits refuse and return false.
            Assert.False(toolkit.RecalculateNormals());
            Assert.False(toolkit.FlipTextureUVs());
            GrimModel model = Ui.QuadModel(null);
            // Slot 5 is replaced by a fresh GrimModelVertexArray, which the error below reports as
            // missing texture coordinates.
            model.Nodes[1].MeshEntity.MeshData.VertexArrays[5] = new GrimModelVertexArray();
            toolkit.SetLoadedModel(model);
            List<string> errors = new List<string>();
            // The handler collects error texts and is removed in finally so it doesn't outlive the
            // test.
            LogEventHandler handler = (s, e) => errors.Add(e.LogMessage);
            Logger.Instance.ErrorLogEvent += handler;
            try
            {
                // run as the window runs it, so its error box (if the window is up) is answered
                bool done = true;
                Ui.Do(() => Ui.Answer(() => done = toolkit.RecalculateTangents()));
                Assert.False(done);
            }
            finally
            {
                Logger.Instance.ErrorLogEvent -= handler;
            }
            // Exactly one error is logged, and the refused edit adds no undo step.
            Assert.Contains("no texture coordinates or no normals", errors.Single());
            Assert.Equal(0, toolkit.UndoManager.GetUndoStepCount());
        }

        [Fact]
        public void ObjImportThenExportGivesTheSameMesh()
        {
            GMTObjModel obj = GMTObjModel.LoadFromPath(Data.Write("quad.obj", Data.Obj));
            GrimModel model = GMTGrimObjBridge.GrimModelFromObjModel(obj);
            GrimModelMeshData data = model.Nodes[0].MeshEntity.MeshData;
            // The quad comes in with vertex 2's UV at (1, -1), as triangles 0,1,2 and 0,2,3.
            Assert.Equal(new float[] { 1, -1 }, data.VertexArrays[5].getVertexDataAsFloatArray()[2]);
            Assert.Equal(new uint[] { 0, 1, 2, 0, 2, 3 }, data.Indices);

            // Exporting node 0 and reading it back gives the same positions and UVs. The second
            // face's corners are written 1-based as 1, 3, 4, which are indices 0, 2, 3.
            string path = Path.Combine(Ui.TempDir(), "again.obj");
            GMTGrimObjBridge.ObjModelFromGrimModelNode(model.Nodes[0]).WriteToPath(path);
            GMTObjModel again = GMTObjModel.LoadFromPath(path);
            Assert.Equal(obj.Vertices.Select(v => v.ToThreeFloatArray()), again.Vertices.Select(v => v.ToThreeFloatArray()));
            Assert.Equal(obj.TextureCoords.Select(v => v.ToTwoFloatArray()), again.TextureCoords.Select(v => v.ToTwoFloatArray()));
            Assert.Equal(new float[] { 0, 0, 1 }, again.Normals[3].ToFloatArray());
            GMTObjModelGroup group = again.Groups.Single(g => g.Faces.Count > 0);
            Assert.Equal("stone", group.MaterialName);
            Assert.Equal(new uint[] { 1, 3, 4 }, group.Faces[1].FacePoints.Select(p => p.vertexIndex));

            // Only v and f lines: the import averages normals and has no texture coordinates.
            GrimModel plain = GMTGrimObjBridge.GrimModelFromObjModel(GMTObjModel.LoadFromPath(Data.Write("plain.obj", "v 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\nf 1 2 3 4\n")));
            GMTGrimObjBridge.ObjModelFromGrimModelNode(plain.Nodes[0]).WriteToPath(path);
            string text = File.ReadAllText(path);
            Assert.DoesNotContain("vt ", text);
            Assert.Contains("f 1//1 3//3 4//4", text);
            GrimModelMeshData plainAgain = GMTGrimObjBridge.GrimModelFromObjModel(GMTObjModel.LoadFromPath(path)).Nodes[0].MeshEntity.MeshData;
            Assert.Equal(plain.Nodes[0].MeshEntity.MeshData.VertexArrays[0].getVertexDataAsFloatArray(), plainAgain.VertexArrays[0].getVertexDataAsFloatArray());
            Assert.Equal(plain.Nodes[0].MeshEntity.MeshData.Indices, plainAgain.Indices);

            // A degenerate triangle (its corners on a line) adds no normal to the average.
            GMTObjModel flat = GMTObjModel.LoadFromPath(Data.Write("flat.obj", "v 0 0 0\nv 1 0 0\nv 1 1 0\nv 2 0 0\nf 1 2 3\nf 1 2 4\n"));
            Assert.Equal(new float[] { 0, 0, 1 }, flat.Normals[0].ToFloatArray());
        }

        [Fact]
        public void AssimpImportsTheMeshItsBoneAndTheAnimation()
        {
            string dae = Data.Write("skin.dae", Data.Dae);
            // The DAE gives one mesh of three vertices whose single bone points at the node named
            // bone. The bone data of vertex 2 reads (1, 0, 0, 0) in slot 14 and zeros in slot 13.
            GrimModel model = GMTAssimpBridge.GrimModelFromAssimpPath(dae);
            int bone = model.Nodes.FindIndex(n => n.Name == "bone");
            GrimModelMeshEntity mesh = model.Nodes.Single(n => n.MeshEntity != null).MeshEntity;
            Assert.Equal(3, mesh.MeshData.NumVertices);
            Assert.Equal(bone, mesh.Bones.Single().BoneNodeIndex);
            Assert.Equal(new float[] { 1, 0, 0, 0 }, mesh.MeshData.VertexArrays[14].getVertexDataAsFloatArray()[2]);
            Assert.Equal(new float[] { 0, 0, 0, 0 }, mesh.MeshData.VertexArrays[13].getVertexDataAsFloatArray()[2]);

            // Its one animation keeps the source path, with one item for bone holding two key
            // frames; the second key frame is at X = 2.
            GrimAnimation anim = GMTAssimpBridge.GrimAnimationsFromAssimpPath(dae).Single();
            Assert.Equal(dae, anim.OriginalFilePath);
            GrimAnimationItem item = anim.Items.Single();
            Assert.Equal("bone", item.NodeName);
            Assert.Equal(2, item.KeyFrames.Length);
            Assert.Equal(2, item.KeyFrames[1].Position.X, 4);

            // A channel with one rotation key and one scale key holds them on every frame.
            string gltf = Data.Write("move.gltf", "{\"asset\":{\"version\":\"2.0\"},\"scene\":0,\"scenes\":[{\"nodes\":[0]}],\"nodes\":[{\"name\":\"n\"}]," +
                "\"buffers\":[{\"byteLength\":32,\"uri\":\"data:application/octet-stream;base64,AAAAAAAAgD8AAAAAAAAAAAAAAAAAAABAAAAAAAAAAAA=\"}]," +
                "\"bufferViews\":[{\"buffer\":0,\"byteLength\":8},{\"buffer\":0,\"byteOffset\":8,\"byteLength\":24}]," +
                "\"accessors\":[{\"bufferView\":0,\"componentType\":5126,\"count\":2,\"type\":\"SCALAR\",\"min\":[0],\"max\":[1]},{\"bufferView\":1,\"componentType\":5126,\"count\":2,\"type\":\"VEC3\"}]," +
                "\"animations\":[{\"channels\":[{\"sampler\":0,\"target\":{\"node\":0,\"path\":\"translation\"}}],\"samplers\":[{\"input\":0,\"output\":1}]}]}");
            // The glTF animates only node n's translation. The second key frame still carries an
            // identity rotation (0, 0, 0, 1) and scale (1, 1, 1).
            GrimAnimationKeyFrame last = GMTAssimpBridge.GrimAnimationsFromAssimpPath(gltf).Single().Items.Single().KeyFrames[1];
            Assert.Equal(2, last.Position.X, 4);
            Assert.Equal("(0, 0, 0, 1)", last.Rotation.ToString());
            Assert.Equal("(1, 1, 1)", last.Scale.ToString());

            // missing starts as a model, so the null check proves the failed load returned null
            // rather than leaving the variable unset.
            GrimModel missing = model;
            Ui.Do(() => Ui.Answer(() => missing = GMTAssimpBridge.GrimModelFromAssimpPath(Path.Combine(Ui.TempDir(), "missing.obj"))));
            Assert.Null(missing);
        }

        [Fact]
        public void AssimpSegmentsOfOneNodeStartAtTheirOwnIndices()
        {
            // One object with two materials: assimp gives one node holding two meshes, the quad
            // with four vertices and six indices, then a triangle.
            string obj = Data.Write("two.obj", "v 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\nv 2 0 0\no thing\n" +
                "usemtl a\nf 1 2 3 4\nusemtl b\nf 2 5 3\n");
            // FirstIndex 6 counts the quad's six indices. The triangle's indices 4, 5, 6 point
            // past the quad's four vertices, so each mesh's indices are offset by the vertices
            // that come before it.
            GrimModelMeshData data = GMTAssimpBridge.GrimModelFromAssimpPath(obj).Nodes.Single(n => n.MeshEntity != null).MeshEntity.MeshData;
            Assert.Equal(new[] { 0, 6 }, data.Segments.Select(s => s.FirstIndex));
            Assert.Equal(new[] { 2, 1 }, data.Segments.Select(s => s.TriCount));
            Assert.Equal(new uint[] { 4, 5, 6 }, data.Indices.Skip(6));

            // A line in the mesh is left out, and a mesh without UVs or normals gets zeros, so the
            // next mesh's UVs and normals stay on its own vertices.
            obj = Data.Write("mixed.obj", "v 0 0 0\nv 1 0 0\nv 1 1 0\nv 2 0 0\nv 2 1 0\nvt 0.5 0.25\nvn 0 1 0\no thing\n" +
                "usemtl a\nf 1 2 3\nl 1 3\nusemtl b\nf 2/1/1 4/1/1 5/1/1\n");
            GrimModel mixed = null;
            Ui.Do(() => Ui.Answer(() => mixed = GMTAssimpBridge.GrimModelFromAssimpPath(obj)));
            data = mixed.Nodes.Single(n => n.MeshEntity != null).MeshEntity.MeshData;
            // The line makes no triangles, so each material keeps one. Vertex 0, from the mesh
            // without UVs, gets (0, 0), while the last vertex keeps UV (0.5, 0.25) and a normal Y
            // of 1.
            Assert.Equal(new[] { 1, 1 }, data.Segments.Select(s => s.TriCount));
            Assert.Equal(new float[] { 0, 0 }, data.VertexArrays[5].getVertexDataAsFloatArray()[0]);
            Assert.Equal(new float[] { 0.5f, 0.25f }, data.VertexArrays[5].getVertexDataAsFloatArray()[data.NumVertices - 1]);
            Assert.Equal(1, data.VertexArrays[1].getVertexDataAsFloatArray()[data.NumVertices - 1][1]);
        }
    }
}
