/*
 * Stores one OBJ face as an ordered list of points. A face is built either from the tokens of an
 * "f" line or from three given points. GetTriangulatedFaces splits polygons into triangles for the
 * mesh converter and the normal generator.
 */
using System;
using System.Collections.Generic;

namespace GrimrockModelToolkit.FileFormats.Obj
{
    public class GMTObjModelFace
    {
        public List<GMTObjModelFacePoint> FacePoints = new List<GMTObjModelFacePoint>();

        /// <summary>
        /// Each token after "f" becomes one point. For example, "5/2/7" gives vertex 5, texture 2
        /// and normal 7, and "5//7" leaves the texture at 0. A part that is empty or does not parse
        /// as an unsigned integer leaves that index at 0.
        /// </summary>
        public GMTObjModelFace(string[] objLineTokens)
        {
            // Skip the first letter in the line tokens.
            for (int i = 1; i < objLineTokens.Length; i++)
            {
                GMTObjModelFacePoint newPt = new GMTObjModelFacePoint();

                string[] splitPointIndexes = objLineTokens[i].Trim().Split('/');
                if (splitPointIndexes != null)
                {
                    uint tmp_ui = 0;

                    if (splitPointIndexes.Length > 0)
                    {
                        if (UInt32.TryParse(splitPointIndexes[0], out tmp_ui))
                        {
                            newPt.vertexIndex = tmp_ui;
                        }
                    }

                    if (splitPointIndexes.Length > 1)
                    {
                        if (UInt32.TryParse(splitPointIndexes[1], out tmp_ui))
                        {
                            newPt.textureIndex = tmp_ui;
                        }
                    }

                    if (splitPointIndexes.Length > 2)
                    {
                        if (UInt32.TryParse(splitPointIndexes[2], out tmp_ui))
                        {
                            newPt.normalIndex = tmp_ui;
                        }
                    }
                }

                FacePoints.Add(newPt);
            }
        }

        /// <summary>
        /// The points are stored by reference, so faces made this way share point objects with the
        /// face they came from.
        /// </summary>
        public GMTObjModelFace(GMTObjModelFacePoint pt1, GMTObjModelFacePoint pt2,
            GMTObjModelFacePoint pt3)
        {
            FacePoints.Add(pt1);
            FacePoints.Add(pt2);
            FacePoints.Add(pt3);
        }

        /// <summary>
        /// Fans the polygon from its first point: a quad a, b, c, d gives (a, b, c) and (a, c, d),
        /// and an n-sided face gives n - 2 triangles. A triangle returns itself, and a face with
        /// fewer than three points returns an empty list.
        /// </summary>
        public List<GMTObjModelFace> GetTriangulatedFaces()
        {
            List<GMTObjModelFace> faceList = new List<GMTObjModelFace>();

            if (FacePoints.Count == 3)
            {
                faceList.Add(this);
            }

            else if (FacePoints.Count > 3)
            {
                GMTObjModelFace newFace;
                for (int i = 1; i < FacePoints.Count - 1; i++)
                {
                    newFace = new GMTObjModelFace(FacePoints[0], FacePoints[i], FacePoints[i + 1]);
                    faceList.Add(newFace);
                }
            }

            return faceList;
        }
    }
}
