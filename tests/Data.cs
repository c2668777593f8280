using System.IO;

namespace GrimrockModelToolkit.Tests
{
    /// <summary>
    /// Small files the tests import: an OBJ quad, and a COLLADA triangle skinned to one bone that
    /// an animation moves two units along X.
    /// </summary>
    public static class Data
    {
        public const string Obj =
            "v 0 0 0\nv 1 0 0\nv 1 1 0\nv 0 1 0\nvt 0 0\nvt 1 0\nvt 1 1\nvt 0 1\nvn 0 0 1\n" +
            "g quad\nusemtl stone\nf 1/1/1 2/2/1 3/3/1 4/4/1\n";

        public const string Dae = @"<?xml version=""1.0"" encoding=""utf-8""?>
<COLLADA xmlns=""http://www.collada.org/2005/11/COLLADASchema"" version=""1.4.1"">
 <asset><unit name=""meter"" meter=""1""/><up_axis>Y_UP</up_axis></asset>
 <library_geometries><geometry id=""tri"" name=""tri""><mesh>
  <source id=""tri-pos""><float_array id=""tri-pos-a"" count=""9"">0 0 0 1 0 0 0 1 0</float_array>
   <technique_common><accessor source=""#tri-pos-a"" count=""3"" stride=""3""><param name=""X"" type=""float""/><param name=""Y"" type=""float""/><param name=""Z"" type=""float""/></accessor></technique_common></source>
  <vertices id=""tri-vtx""><input semantic=""POSITION"" source=""#tri-pos""/></vertices>
  <triangles count=""1""><input semantic=""VERTEX"" source=""#tri-vtx"" offset=""0""/><p>0 1 2</p></triangles>
 </mesh></geometry></library_geometries>
 <library_controllers><controller id=""skin""><skin source=""#tri"">
  <bind_shape_matrix>1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1</bind_shape_matrix>
  <source id=""joints""><Name_array id=""joints-a"" count=""1"">bone</Name_array>
   <technique_common><accessor source=""#joints-a"" count=""1"" stride=""1""><param name=""JOINT"" type=""name""/></accessor></technique_common></source>
  <source id=""binds""><float_array id=""binds-a"" count=""16"">1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1</float_array>
   <technique_common><accessor source=""#binds-a"" count=""1"" stride=""16""><param name=""TRANSFORM"" type=""float4x4""/></accessor></technique_common></source>
  <source id=""weights""><float_array id=""weights-a"" count=""1"">1</float_array>
   <technique_common><accessor source=""#weights-a"" count=""1"" stride=""1""><param name=""WEIGHT"" type=""float""/></accessor></technique_common></source>
  <joints><input semantic=""JOINT"" source=""#joints""/><input semantic=""INV_BIND_MATRIX"" source=""#binds""/></joints>
  <vertex_weights count=""3""><input semantic=""JOINT"" source=""#joints"" offset=""0""/><input semantic=""WEIGHT"" source=""#weights"" offset=""1""/>
   <vcount>1 1 1</vcount><v>0 0 0 0 0 0</v></vertex_weights>
 </skin></controller></library_controllers>
 <library_animations><animation id=""move"">
  <source id=""t""><float_array id=""t-a"" count=""2"">0 1</float_array>
   <technique_common><accessor source=""#t-a"" count=""2"" stride=""1""><param name=""TIME"" type=""float""/></accessor></technique_common></source>
  <source id=""m""><float_array id=""m-a"" count=""32"">1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1 1 0 0 2 0 1 0 0 0 0 1 0 0 0 0 1</float_array>
   <technique_common><accessor source=""#m-a"" count=""2"" stride=""16""><param name=""TRANSFORM"" type=""float4x4""/></accessor></technique_common></source>
  <sampler id=""s""><input semantic=""INPUT"" source=""#t""/><input semantic=""OUTPUT"" source=""#m""/></sampler>
  <channel source=""#s"" target=""bone/transform""/>
 </animation></library_animations>
 <library_visual_scenes><visual_scene id=""scene"" name=""scene"">
  <node id=""bone"" sid=""bone"" name=""bone"" type=""JOINT""><matrix sid=""transform"">1 0 0 0 0 1 0 0 0 0 1 0 0 0 0 1</matrix></node>
  <node id=""mesh"" name=""mesh""><instance_controller url=""#skin""><skeleton>#bone</skeleton></instance_controller></node>
 </visual_scene></library_visual_scenes>
 <scene><instance_visual_scene url=""#scene""/></scene>
</COLLADA>";

        public static string Write(string name, string text)
        {
            string path = Path.Combine(Ui.TempDir(), name);
            File.WriteAllText(path, text);
            return path;
        }
    }
}
