/*
 * Holds an OBJ mesh as flat vertex, texture-coordinate and normal lists plus named groups of
 * faces, and reads and writes it as OBJ text. Read parses line by line into these lists and routes
 * each face and material to whichever groups the last "g" line selected. When the file has no
 * normals, Read derives them with CalculateAverageVertexNormals. Write prints the lists back with
 * the fewest components that keep every nonzero value, then each non-empty named group with its
 * material and faces. Face points hold 1-based indexes into the three lists, so the order of the
 * lists is part of the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using System.IO;

namespace GrimrockModelToolkit.FileFormats.Obj
{
    public class GMTObjModel
    {
        public List<GMTObjVec4> Vertices = new List<GMTObjVec4>();
        public List<GMTObjVec3> TextureCoords = new List<GMTObjVec3>();
        public List<GMTObjVec3> Normals = new List<GMTObjVec3>();
        /// <summary>
        /// After any reset, Groups[0] is the "default" group, and Read relies on that.
        /// </summary>
        public List<GMTObjModelGroup> Groups = new List<GMTObjModelGroup>();

        /// <summary>
        /// Returns null when opening or parsing throws; the error is only logged, so callers must
        /// check for null.
        /// </summary>
        public static GMTObjModel LoadFromPath(string filePath)
        {
            GMTObjModel objModel = null;
            try
            {
                using (TextReader reader = File.OpenText(filePath))
                {
                    objModel = new GMTObjModel(reader);
                }
            }
            catch (Exception ex)
            {
                Grim3d.Logger.Instance.Error("An error occured while attempting to load the OBJ file: " + ex.Message);
            }
            return objModel;
        }

        public GMTObjModel()
        {
            ResetToDefaultParameters();
        }

        public GMTObjModel(TextReader reader)
        {
            ResetToDefaultParameters();
            Read(reader);
        }

        /// <summary>
        /// Empties all lists and leaves exactly one group, named "default", so faces that come
        /// before any "g" line always have a group to go into.
        /// </summary>
        public void ResetToDefaultParameters()
        {
            Vertices.Clear();
            TextureCoords.Clear();
            Normals.Clear();
            Groups.Clear();
            Groups.Add(new GMTObjModelGroup("default"));
        }

        /// <summary>
        /// Any previous contents are discarded first. Numbers are parsed with the invariant
        /// culture, so "1.5" reads the same under every system locale.
        /// </summary>
        public void Read(TextReader reader)
        {
            ResetToDefaultParameters();

            // defaultGroup is the group ResetToDefaultParameters just added, and a bare "g" line
            // returns to it.
            GMTObjModelGroup defaultGroup = Groups[0];
            List<GMTObjModelGroup> curGroups = new List<GMTObjModelGroup>();
            // curGroups holds the groups that receive the following faces and usemtl names; it
            // starts as the default group alone.
            curGroups.Add(defaultGroup);

            string line = null;
            NumberStyles style = NumberStyles.Float;
            CultureInfo culture = CultureInfo.InvariantCulture;
            float testf = 0;

            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (string.IsNullOrWhiteSpace(line) || line[0] == '#') continue;

                // Splitting on runs of whitespace lets tabs or repeated spaces separate fields.
                // The line was trimmed first, so tokens[0] is the keyword.
                string[] tokens = Regex.Split(line, @"\s+");

                if (tokens[0] == "v")
                {
                    GMTObjVec4 newVert = new GMTObjVec4();

                    // A missing or unparsable component keeps the value the constructor set, which
                    // is zero for GMTObjVec4, so "v 1 2" yields (1, 2, 0, 0).
                    if (tokens.Length > 1 && Single.TryParse(tokens[1], style, culture, out testf)) { newVert.X = testf; }
                    if (tokens.Length > 2 && Single.TryParse(tokens[2], style, culture, out testf)) { newVert.Y = testf; }
                    if (tokens.Length > 3 && Single.TryParse(tokens[3], style, culture, out testf)) { newVert.Z = testf; }
                    if (tokens.Length > 4 && Single.TryParse(tokens[4], style, culture, out testf)) { newVert.W = testf; }

                    Vertices.Add(newVert);
                }

                else if (tokens[0] == "vt")
                {
                    GMTObjVec3 newTexCoord = new GMTObjVec3();

                    if (tokens.Length > 1 && Single.TryParse(tokens[1], style, culture, out testf)) { newTexCoord.X = testf; }
                    if (tokens.Length > 2 && Single.TryParse(tokens[2], style, culture, out testf)) { newTexCoord.Y = testf; }
                    if (tokens.Length > 3 && Single.TryParse(tokens[3], style, culture, out testf)) { newTexCoord.Z = testf; }

                    TextureCoords.Add(newTexCoord);
                }

                else if (tokens[0] == "vn")
                {
                    GMTObjVec3 newNorm = new GMTObjVec3();

                    if (tokens.Length > 1 && Single.TryParse(tokens[1], style, culture, out testf)) { newNorm.X = testf; }
                    if (tokens.Length > 2 && Single.TryParse(tokens[2], style, culture, out testf)) { newNorm.Y = testf; }
                    if (tokens.Length > 3 && Single.TryParse(tokens[3], style, culture, out testf)) { newNorm.Z = testf; }

                    // Normals are scaled to unit length as they are read.
                    newNorm.Normalize();

                    Normals.Add(newNorm);
                }

                else if (tokens[0] == "g")
                {
                    // A "g" line replaces the current selection entirely. "g a b" makes both a and
                    // b current and creates each one that does not exist yet; a name seen before
                    // reuses its group.
                    curGroups.Clear();

                    if (tokens.Length == 1)
                    {
                        curGroups.Add(defaultGroup);
                    }
                    else
                    {
                        for (int i = 1; i < tokens.Length; i++)
                        {
                            GMTObjModelGroup checkForGroup = Groups.Find(g => g.GroupName == tokens[i]);

                            if (checkForGroup == null)
                            {
                                // need to create a new gorup
                                checkForGroup = new GMTObjModelGroup(tokens[i]);
                                Groups.Add(checkForGroup);
                            }

                            curGroups.Add(checkForGroup);
                        }
                    }
                }

                else if (tokens[0] == "f")
                {
                    // One face object is shared by every current group rather than copied, so
                    // changing its points changes it in all of them.
                    GMTObjModelFace newFace = new GMTObjModelFace(tokens);

                    foreach (GMTObjModelGroup group in curGroups)
                    {
                        group.Faces.Add(newFace);
                    }
                }

                else if (tokens[0] == "usemtl")
                {
                    if (tokens.Length > 1)
                    {
                        // Every current group takes the material, and a later usemtl for the same
                        // group overwrites it, so each group ends with one material.
                        foreach (GMTObjModelGroup group in curGroups)
                        {
                            group.MaterialName = tokens[1];
                        }
                    }
                }
            }

            Grim3d.Logger.Instance.Info(String.Format("GMTObjectModel: Read {0} Vertices, {1} TexCoords, {2} Normals, {3} Groups",
                Vertices.Count, TextureCoords.Count, Normals.Count, Groups.Count));

            // Only an empty normal list triggers generation; a file with some normals keeps them
            // as they are.
            if (Normals.Count == 0)
            {
                Grim3d.Logger.Instance.Info(String.Format("GMTObjModel: As no vertex normals were found, I have created them using a simple averaging technique for you."));
                this.CalculateAverageVertexNormals();
            }
        }

        public void WriteToPath(string filePath)
        {
            using (TextWriter writer = File.CreateText(filePath))
            {
                Write(writer);
            }
        }

        /// <summary>
        /// Vertex and texture sizes start at 2 and 1 and grow to cover the highest component that
        /// is nonzero anywhere. If one vertex has W = 0.5, every vertex is written with four
        /// values; if all Z and W are 0, only X and Y are written.
        /// </summary>
        public void Write(TextWriter writer)
        {
            int vertexSize = 2;
            int texCoordSize = 1;

            CultureInfo culture = CultureInfo.InvariantCulture;

            // First determine the correct size for vertices and texture coords

            foreach (GMTObjVec4 vert in Vertices)
            {
                if (vertexSize < 3 && vert.Z != 0.0f)
                {
                    vertexSize = 3;
                }

                if (vertexSize < 4 && vert.W != 0.0f)
                {
                    vertexSize = 4;
                }
            }

            foreach (GMTObjVec3 tex in TextureCoords)
            {
                if (texCoordSize < 2 && tex.Y != 0.0f)
                {
                    texCoordSize = 2;
                }

                if (texCoordSize < 3 && tex.Z != 0.0f)
                {
                    texCoordSize = 3;
                }
            }


            // Write Vertices

            writer.WriteLine(String.Format(culture, "# Writing {0} Vertices", Vertices.Count));

            foreach (GMTObjVec4 vert in Vertices)
            {
                if (vertexSize == 2)
                {
                    writer.WriteLine(String.Format(culture, "v {0} {1}", vert.X, vert.Y));
                }
                else if (vertexSize == 3)
                {
                    writer.WriteLine(String.Format(culture, "v {0} {1} {2}", vert.X, vert.Y, vert.Z));
                }
                else if (vertexSize == 4)
                {
                    writer.WriteLine(String.Format(culture, "v {0} {1} {2} {3}", vert.X, vert.Y, vert.Z, vert.W));
                }
            }


            // Write Texture Coords

            writer.WriteLine(String.Format(culture, "# Writing {0} Texture Coordinates", TextureCoords.Count));

            foreach (GMTObjVec3 tex in TextureCoords)
            {
                if (texCoordSize == 1)
                {
                    writer.WriteLine(String.Format(culture, "vt {0}", tex.X));
                }
                else if (texCoordSize == 2)
                {
                    writer.WriteLine(String.Format(culture, "vt {0} {1}", tex.X, tex.Y));
                }
                else if (texCoordSize == 3)
                {
                    writer.WriteLine(String.Format(culture, "vt {0} {1} {2}", tex.X, tex.Y, tex.Z));
                }
            }


            // Write Normals

            writer.WriteLine(String.Format(culture, "# Writing {0} Normals", Normals.Count));

            foreach (GMTObjVec3 norm in Normals)
            {
                writer.WriteLine(String.Format(culture, "vn {0} {1} {2}", norm.X, norm.Y, norm.Z));
            }

            // Lastly write groups and faces

            writer.WriteLine(String.Format(culture, "# Writing {0} Groups", Groups.Count));

            foreach (GMTObjModelGroup group in Groups)
            {
                // Groups with a blank name or no faces are skipped, which also drops the starting
                // "default" group when it holds no faces.
                if (String.IsNullOrWhiteSpace(group.GroupName))
                {
                    Grim3d.Logger.Instance.Info("GMTObjModel: No group name defined, cannot output group.");
                    continue;
                }

                if (group.Faces.Count == 0)
                {
                    Grim3d.Logger.Instance.Info("GMTObjModel: Skipping empty group " + group.GroupName);
                    continue;
                }

                writer.WriteLine(String.Format(culture, "g {0}", group.GroupName));

                if (!(String.IsNullOrWhiteSpace(group.MaterialName)))
                {
                    writer.WriteLine(String.Format(culture, "usemtl {0}", group.MaterialName));
                }

                foreach (GMTObjModelFace face in group.Faces)
                {
                    StringBuilder sb = new StringBuilder("f ");

                    // The point format is chosen per face: if any point has a texture index, every
                    // point of that face is written with one, so all points of a face share one
                    // layout.
                    bool hasTex = false;
                    bool hasNorm = false;
                    foreach (GMTObjModelFacePoint point in face.FacePoints)
                    {
                        if (point.textureIndex != 0) hasTex = true;
                        if (point.normalIndex != 0) hasNorm = true;
                    }

                    foreach (GMTObjModelFacePoint point in face.FacePoints)
                    {
                        if (hasTex && hasNorm)
                        {
                            sb.Append(String.Format(culture, "{0}/{1}/{2} ", point.vertexIndex, point.textureIndex, point.normalIndex));
                        }
                        else if (hasTex)
                        {
                            sb.Append(String.Format(culture, "{0}/{1} ", point.vertexIndex, point.textureIndex));
                        }
                        else if (hasNorm)
                        {
                            sb.Append(String.Format(culture, "{0}//{1} ", point.vertexIndex, point.normalIndex));
                        }
                        else
                        {
                            sb.Append(String.Format(culture, "{0} ", point.vertexIndex));
                        }
                    }

                    writer.WriteLine(sb);
                }

                // Read treats a bare "g" as a return to its default group.
                writer.WriteLine("g");
            }
        }

        /// <summary>
        /// Builds one normal per vertex. Each triangle's face normal, taken from the cross product
        /// of its two edges that start at the first corner, is added to all three corners. Each
        /// vertex then takes the average of what it collected. Normals is replaced by this list,
        /// which has one entry per vertex, and any normals it held before are discarded.
        /// </summary>
        public void CalculateAverageVertexNormals()
        {
            List<GMTObjVec3>[] vertexNormals = new List<GMTObjVec3>[Vertices.Count];
            for (int i = 0; i < Vertices.Count; i++)
                {
                    vertexNormals[i] = new List<GMTObjVec3>();
                }

                uint vid1, vid2, vid3;
                GMTObjVec4 p1, p2, p3;
                GMTObjVec3 u1, u2, u3;
                // A face shared by several groups counts once.
                HashSet<GMTObjModelFace> countedFaces = new HashSet<GMTObjModelFace>();

                foreach (GMTObjModelGroup group in this.Groups)
                {
                    foreach (GMTObjModelFace face in group.Faces)
                    {
                        if (!countedFaces.Add(face)) continue;
                        foreach (GMTObjModelFace faceTri in face.GetTriangulatedFaces())
                        {
                            vid1 = faceTri.FacePoints[0].vertexIndex - 1;
                            vid2 = faceTri.FacePoints[1].vertexIndex - 1;
                            vid3 = faceTri.FacePoints[2].vertexIndex - 1;

                            p1 = this.Vertices[(int)vid1];
                            p2 = this.Vertices[(int)vid2];
                            p3 = this.Vertices[(int)vid3];

                            u1 = new GMTObjVec3(p1.X, p1.Y, p1.Z);
                            u2 = new GMTObjVec3(p2.X, p2.Y, p2.Z);
                            u3 = new GMTObjVec3(p3.X, p3.Y, p3.Z);

                            GMTObjVec3 a, b, n;

                            a = (u2 - u1);
                            b = (u3 - u1);
                            n = GMTObjVec3.Cross(a, b);
                            // A degenerate triangle, with two corners the same or all three on a
                            // line, has no direction and adds no normal.
                            if (n.X == 0 && n.Y == 0 && n.Z == 0) continue;
                            n.Normalize();

                            vertexNormals[vid1].Add(n);
                            vertexNormals[vid2].Add(n);
                            vertexNormals[vid3].Add(n);
                        }
                    }
                }

                this.Normals.Clear();

                for (int i = 0; i < vertexNormals.Length; i++)
                {
                    List<GMTObjVec3> normalsForThisVert = vertexNormals[i];
                    GMTObjVec3 avgNorm = new GMTObjVec3();

                    // A vertex that no triangle uses collects nothing and keeps the freshly
                    // constructed vector as its normal.
                    if (normalsForThisVert.Count > 0)
                    {
                        for (int ii = 0; ii < normalsForThisVert.Count; ii++)
                        {
                            avgNorm += normalsForThisVert[ii];
                        }
                        avgNorm /= normalsForThisVert.Count;
                    }

                    this.Normals.Add(avgNorm);
                }

                // Have to iterate again to map faces to normals properly
                foreach (GMTObjModelGroup group in this.Groups)
                {
                    foreach (GMTObjModelFace gFace in group.Faces)
                    {
                        foreach (GMTObjModelFacePoint gPt in gFace.FacePoints)
                        {
                            // Normals now has exactly one entry per vertex, so reusing the vertex
                            // index as the normal index points at that vertex's averaged normal.
                            // This overrides any normal indexes the faces had.
                            gPt.normalIndex = gPt.vertexIndex;
                        }
                    }
                }
            }
        }
}
