/*
 * Encodes the primitive values that the model, mesh and animation readers and writers share. Each
 * Read method here has a matching Write method that produces the same bytes. Callers must keep the
 * exact call order, because values carry no markers apart from the four-byte file tags.
 */
using System;
using System.IO;
using System.Text;

namespace Grim3d
{
    /// <summary>
    /// Reads and writes the basic pieces shared by the game's binary files: length-prefixed
    /// strings, FourCC tags, vectors, quaternions and 4x3 matrices, all little endian.
    /// </summary>
    internal static class GrimBinary
    {
        /// <summary>
        /// The format is an Int32 byte count followed by that many bytes, decoded with
        /// Encoding.Default.
        /// </summary>
        public static string ReadString(BinaryReader reader)
        {
            int length = reader.ReadInt32();
            return Encoding.Default.GetString(reader.ReadBytes(length));
        }

        public static void WriteString(BinaryWriter writer, string value)
        {
            // A null string is written as an empty one, so it reads back as an empty string rather
            // than null.
            byte[] bytes = Encoding.Default.GetBytes(value ?? "");
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        /// <summary>
        /// Throws when the next four bytes are not the expected tag.
        /// </summary>
        public static void ReadMagic(BinaryReader reader, string magic, string what)
        {
            // The four bytes are consumed even when the tag does not match.
            string found = Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (found != magic)
            {
                throw new InvalidDataException(string.Format("Not a valid {0}: magic is '{1}', expected '{2}'.", what, found, magic));
            }
        }

        public static void WriteMagic(BinaryWriter writer, string magic)
        {
            // Writes the tag's bytes with no length prefix; ReadMagic reads back exactly four
            // bytes.
            writer.Write(Encoding.ASCII.GetBytes(magic));
        }

        public static GrimVec3 ReadVec3(BinaryReader reader)
        {
            return new GrimVec3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        }

        public static void WriteVec3(BinaryWriter writer, GrimVec3 v)
        {
            writer.Write(v.X);
            writer.Write(v.Y);
            writer.Write(v.Z);
        }

        public static GrimQuaternion ReadQuaternion(BinaryReader reader)
        {
            return new GrimQuaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        }

        public static void WriteQuaternion(BinaryWriter writer, GrimQuaternion q)
        {
            writer.Write(q.X);
            writer.Write(q.Y);
            writer.Write(q.Z);
            writer.Write(q.W);
        }

        public static GrimMat4x3 ReadMat4x3(BinaryReader reader)
        {
            // Reads twelve floats in the order BaseX, BaseY, BaseZ, Translation, matching
            // WriteMat4x3.
            return new GrimMat4x3(ReadVec3(reader), ReadVec3(reader), ReadVec3(reader), ReadVec3(reader));
        }

        public static void WriteMat4x3(BinaryWriter writer, GrimMat4x3 m)
        {
            WriteVec3(writer, m.BaseX);
            WriteVec3(writer, m.BaseY);
            WriteVec3(writer, m.BaseZ);
            WriteVec3(writer, m.Translation);
        }
    }
}
