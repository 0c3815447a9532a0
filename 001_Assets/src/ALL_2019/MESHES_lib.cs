using System;
using System.Collections;
using System.IO;
using System.Xml;
using UnityEngine;

namespace ALL
{
    public static class MESHES_lib
    {
        // una malla descargada: el texto MESH del servidor (Str) hasta que se deserializa, luego la malla
        public class ATLAS_Mesh : ATLAS_OBJECT
        {
            public Mesh mesh;

            public ATLAS_Mesh(string ID)
            {
                SetID(ID);
            }

            public int vertCount { get { return mesh != null ? mesh.vertexCount : 0; } }
            public int triCount { get { return mesh != null ? mesh.triangles.Length / 3 : 0; } }

            // <MESH><VERTEX_HASH>base64 de la malla (MeshSerializer) comprimida con CLZF2</VERTEX_HASH></MESH>
            public IEnumerator Deserializar_MESH_SUBFUNCTION_Str()
            {
                byte[] meshbytes = null;
                using (StringReader SR = new StringReader(Str))
                using (XmlReader reader = XmlReader.Create(SR))
                {
                    if (reader.ReadToFollowing("MESH") && reader.ReadToFollowing("VERTEX_HASH"))
                        meshbytes = Convert.FromBase64String(reader.ReadElementContentAsString());
                }
                yield return null;

                if (meshbytes == null)
                {
                    Debug.LogError("MESH without VERTEX_HASH: " + ID());
                    yield break;
                }
                mesh = MeshSerializer.ReadMesh(ENC_lib.CLZF2.Decompress(meshbytes));
                Str = string.Empty;
                deserialized = true;
            }
        }

        // Formato binario de las mallas (little endian):
        //   ushort vertices, ushort triangulos, byte formato (bits: 1 posiciones, 2 normales, 4 tangentes, 8 uvs)
        //   posiciones: caja (xmin, xmax, ymin, ymax, zmin, zmax) en floats, luego 3 ushort por vertice dentro de la caja
        //   normales: 3 bytes por vertice, (b - 128) / 127
        //   tangentes: 4 bytes por vertice, (b - 128) / 127
        //   uvs: caja (xmin, xmax, ymin, ymax) en floats, luego 2 ushort por vertice dentro de la caja
        //   triangulos: 3 ushort por triangulo
        public static class MeshSerializer
        {
            public static Mesh ReadMesh(byte[] bytes)
            {
                if (bytes == null || bytes.Length < 5)
                {
                    Debug.LogError("Invalid mesh data");
                    return null;
                }
                using (BinaryReader buf = new BinaryReader(new MemoryStream(bytes)))
                {
                    int vertCount = buf.ReadUInt16();
                    int triCount = buf.ReadUInt16();
                    int format = buf.ReadByte();
                    if ((format & 1) == 0 || format > 15)
                    {
                        Debug.LogError("Invalid mesh vertex format: " + format);
                        return null;
                    }

                    Mesh mesh = new Mesh();
                    Vector3[] verts = new Vector3[vertCount];
                    if (vertCount > 0)
                    {
                        Vector3 min = Vector3.zero, max = Vector3.zero;
                        min.x = buf.ReadSingle(); max.x = buf.ReadSingle();
                        min.y = buf.ReadSingle(); max.y = buf.ReadSingle();
                        min.z = buf.ReadSingle(); max.z = buf.ReadSingle();
                        for (int i = 0; i < vertCount; i++)
                        {
                            verts[i] = new Vector3(Unpack16(buf, min.x, max.x), Unpack16(buf, min.y, max.y), Unpack16(buf, min.z, max.z));
                        }
                    }
                    mesh.vertices = verts;

                    if ((format & 2) != 0)
                    {
                        Vector3[] normals = new Vector3[vertCount];
                        for (int i = 0; i < vertCount; i++)
                            normals[i] = new Vector3(Unpack8(buf), Unpack8(buf), Unpack8(buf));
                        mesh.normals = normals;
                    }

                    if ((format & 4) != 0)
                    {
                        Vector4[] tangents = new Vector4[vertCount];
                        for (int i = 0; i < vertCount; i++)
                            tangents[i] = new Vector4(Unpack8(buf), Unpack8(buf), Unpack8(buf), Unpack8(buf));
                        mesh.tangents = tangents;
                    }

                    if ((format & 8) != 0)
                    {
                        Vector2[] uvs = new Vector2[vertCount];
                        if (vertCount > 0)
                        {
                            float xmin = buf.ReadSingle(), xmax = buf.ReadSingle();
                            float ymin = buf.ReadSingle(), ymax = buf.ReadSingle();
                            for (int i = 0; i < vertCount; i++)
                                uvs[i] = new Vector2(Unpack16(buf, xmin, xmax), Unpack16(buf, ymin, ymax));
                        }
                        mesh.uv = uvs;
                    }

                    int[] tris = new int[triCount * 3];
                    for (int i = 0; i < tris.Length; i++)
                        tris[i] = buf.ReadUInt16();
                    mesh.triangles = tris;

                    return mesh;
                }
            }

            static float Unpack16(BinaryReader buf, float min, float max)
            {
                return buf.ReadUInt16() / 65535.0f * (max - min) + min;
            }

            static float Unpack8(BinaryReader buf)
            {
                return (buf.ReadByte() - 128.0f) / 127.0f;
            }
        }
    }
}
