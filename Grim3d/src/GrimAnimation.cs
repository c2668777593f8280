/*
 * Loads, saves and builds skeletal animations in the game's binary animation format, and keeps a
 * list of the animations that are loaded. ReadFromPath turns the file's three key channels per
 * node (positions, rotations, scales) into one GrimAnimationKeyFrame per frame. WriteToPath splits
 * those frames back into three channels of equal length. Low-level values go through GrimBinary,
 * so the field order here must match the file byte for byte. IdentityAnimationForModel builds a
 * still pose from a GrimModel's node matrices, and GrimAnimationCache collects animations read
 * from a folder and logs failures through Logger.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Grim3d
{
    /// <summary>
    /// An .animation file: per animated node, one key frame per frame.
    /// </summary>
    public class GrimAnimation
    {
        /// <summary>
        /// ReadFromPath keeps the version from the file, so WriteToPath writes the same version
        /// back; animations built in code get 2.
        /// </summary>
        public int Version = 2;
        public string AnimationName;
        public float FramesPerSecond;
        /// <summary>
        /// Stored and written as given; nothing here checks it against the number of key frames in
        /// the items.
        /// </summary>
        public int NumFrames;
        public GrimAnimationItem[] Items;
        /// <summary>
        /// Set only by ReadFromPath; null for animations built in code.
        /// </summary>
        public string OriginalFilePath;

        public GrimAnimation(string name, float fps, int numFrames, GrimAnimationItem[] items)
        {
            AnimationName = name;
            FramesPerSecond = fps;
            NumFrames = numFrames;
            Items = items;
        }

        /// <summary>
        /// Reads an .animation file; throws when the file is not one. A channel with fewer keys
        /// than the others repeats its last key.
        /// </summary>
        public static GrimAnimation ReadFromPath(string path)
        {
            // Read order is tag, version, name, frames per second, frame count and item count,
            // then for each item its node name and three count-prefixed channels. The using block
            // closes the file even when a read throws.
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                GrimBinary.ReadMagic(reader, "ANIM", "Grimrock animation");
                int version = reader.ReadInt32();
                string name = GrimBinary.ReadString(reader);
                float fps = reader.ReadSingle();
                int numFrames = reader.ReadInt32();
                GrimAnimationItem[] items = new GrimAnimationItem[reader.ReadInt32()];
                for (int i = 0; i < items.Length; i++)
                {
                    string nodeName = GrimBinary.ReadString(reader);
                    GrimVec3[] positions = ReadKeys(reader, GrimBinary.ReadVec3);
                    GrimQuaternion[] rotations = ReadKeys(reader, GrimBinary.ReadQuaternion);
                    GrimVec3[] scales = ReadKeys(reader, GrimBinary.ReadVec3);
                    // The frame count is the length of the longest channel. For example, 3
                    // positions, 1 rotation and 0 scales give 3 frames, and frame 2 takes
                    // positions[2], rotations[0] and the unit scale. If all three channels are
                    // empty, the item has no frames.
                    GrimAnimationKeyFrame[] frames = new GrimAnimationKeyFrame[Math.Max(positions.Length, Math.Max(rotations.Length, scales.Length))];
                    for (int f = 0; f < frames.Length; f++)
                    {
                        // Min clamps the index to the channel's last key. An empty channel falls
                        // back to a zero position, the quaternion (0,0,0,1) or the scale (1,1,1).
                        frames[f] = new GrimAnimationKeyFrame(
                            positions.Length > 0 ? positions[Math.Min(f, positions.Length - 1)] : new GrimVec3(),
                            rotations.Length > 0 ? rotations[Math.Min(f, rotations.Length - 1)] : new GrimQuaternion(0, 0, 0, 1),
                            scales.Length > 0 ? scales[Math.Min(f, scales.Length - 1)] : new GrimVec3(1, 1, 1));
                    }
                    items[i] = new GrimAnimationItem(nodeName, frames);
                }
                GrimAnimation anim = new GrimAnimation(name, fps, numFrames, items);
                anim.Version = version;
                anim.OriginalFilePath = path;
                return anim;
            }
        }

        /// <summary>
        /// Reads an Int32 count and then that many values with the given reader function; a count
        /// of zero gives an empty array.
        /// </summary>
        private static T[] ReadKeys<T>(BinaryReader reader, Func<BinaryReader, T> read)
        {
            T[] keys = new T[reader.ReadInt32()];
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i] = read(reader);
            }
            return keys;
        }

        /// <summary>
        /// Writes the same layout that ReadFromPath reads. Every channel gets one key per frame, so
        /// channels that were shorter in the source file come back expanded to the full frame
        /// count.
        /// </summary>
        public void WriteToPath(string path)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                GrimBinary.WriteMagic(writer, "ANIM");
                writer.Write(Version);
                GrimBinary.WriteString(writer, AnimationName);
                writer.Write(FramesPerSecond);
                writer.Write(NumFrames);
                writer.Write(Items.Length);
                foreach (GrimAnimationItem item in Items)
                {
                    GrimBinary.WriteString(writer, item.NodeName);
                    writer.Write(item.KeyFrames.Length);
                    foreach (GrimAnimationKeyFrame key in item.KeyFrames)
                    {
                        GrimBinary.WriteVec3(writer, key.Position);
                    }
                    writer.Write(item.KeyFrames.Length);
                    foreach (GrimAnimationKeyFrame key in item.KeyFrames)
                    {
                        GrimBinary.WriteQuaternion(writer, key.Rotation);
                    }
                    writer.Write(item.KeyFrames.Length);
                    foreach (GrimAnimationKeyFrame key in item.KeyFrames)
                    {
                        GrimBinary.WriteVec3(writer, key.Scale);
                    }
                }
            }
        }

        /// <summary>
        /// An animation holding every node of the model still in its rest pose: each key is the
        /// translation, rotation and scale of the node's LocalToParent.
        /// </summary>
        public static GrimAnimation IdentityAnimationForModel(GrimModel model, string name, float fps, int numFrames)
        {
            // One item per model node, in node order and named after that node.
            GrimAnimationItem[] items = new GrimAnimationItem[model.Nodes.Count];
            for (int i = 0; i < items.Length; i++)
            {
                GrimMat4x3 m = model.Nodes[i].LocalToParent;
                // The length of each basis row is the scale on that axis; for example, BaseX
                // (2,0,0) gives an X scale of 2.
                GrimVec3 scale = new GrimVec3(m.BaseX.Length(), m.BaseY.Length(), m.BaseZ.Length());
                // Dividing each row by its length leaves unit rows, so (2,0,0) becomes (1,0,0) and
                // only the rotation reaches FromRotationRows.
                GrimQuaternion rotation = GrimQuaternion.FromRotationRows(m.BaseX * (1.0f / scale.X), m.BaseY * (1.0f / scale.Y), m.BaseZ * (1.0f / scale.Z));
                GrimAnimationKeyFrame[] frames = new GrimAnimationKeyFrame[numFrames];
                for (int f = 0; f < numFrames; f++)
                {
                    // Every frame gets new vector and quaternion objects, so changing one key
                    // leaves the other frames unchanged.
                    frames[f] = new GrimAnimationKeyFrame(new GrimVec3(m.Translation.X, m.Translation.Y, m.Translation.Z),
                        new GrimQuaternion(rotation.X, rotation.Y, rotation.Z, rotation.W), new GrimVec3(scale.X, scale.Y, scale.Z));
                }
                items[i] = new GrimAnimationItem(model.Nodes[i].Name, frames);
            }
            return new GrimAnimation(name, fps, numFrames, items);
        }
    }

    public class GrimAnimationItem
    {
        public string NodeName;
        public GrimAnimationKeyFrame[] KeyFrames;

        public GrimAnimationItem(string nodeName, GrimAnimationKeyFrame[] keyFrames)
        {
            NodeName = nodeName;
            KeyFrames = keyFrames;
        }
    }

    public class GrimAnimationKeyFrame
    {
        public GrimVec3 Position;
        public GrimQuaternion Rotation;
        public GrimVec3 Scale;

        public GrimAnimationKeyFrame(GrimVec3 position, GrimQuaternion rotation, GrimVec3 scale)
        {
            Position = position;
            Rotation = rotation;
            Scale = scale;
        }
    }

    /// <summary>
    /// The animations the toolkit has loaded.
    /// </summary>
    public class GrimAnimationCache
    {
        /// <summary>
        /// Public and mutable; animations stay in the order they were added.
        /// </summary>
        public List<GrimAnimation> LoadedAnimations = new List<GrimAnimation>();

        public void AddAnimation(GrimAnimation animation)
        {
            LoadedAnimations.Add(animation);
        }

        public void UnloadAllAnimations()
        {
            LoadedAnimations.Clear();
        }

        /// <summary>
        /// Loads every .animation file in the folder; one that fails is logged and skipped.
        /// </summary>
        public void LoadAnimationsFromDirectory(string folder)
        {
            // Matches only files directly in the folder; subfolders are not searched.
            string[] files = Directory.GetFiles(folder, "*.animation");
            // Sorting makes the load order independent of the order in which the file system lists
            // the files.
            Array.Sort(files);
            foreach (string file in files)
            {
                // Any exception from reading one file is caught here, so the remaining files still
                // load and the failed one is left out of the list.
                try
                {
                    AddAnimation(GrimAnimation.ReadFromPath(file));
                }
                catch (Exception ex)
                {
                    Logger.Instance.Warning("Could not load animation " + file + ": " + ex.Message);
                }
            }
        }
    }
}
