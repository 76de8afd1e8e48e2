/*
 * Reads a fixed 100-byte file header into public fields. The layout is a big-endian file code,
 * five unused integers, a big-endian length, version and shape type as little-endian integers, and
 * eight little-endian doubles for the x, y, z and m ranges. The fields must be read in exactly
 * this order, since the reader moves strictly forward. getValues then shows a few of them as text.
 */
using System;
using System.IO;

namespace IDW
{
    public class FileShpHeader
    {

        /// <summary>
        /// Shape type codes to compare with shapetyp after readFile.
        /// </summary>
        public const int SHPT_NULL = 0;
        public const int SHPT_POINT = 1;
        public const int SHPT_ARC = 3;
        public const int SHPT_POLYGON = 5;
        public const int SHPT_MULTIPOINT = 8;
        public const int SHPT_POINTZ = 11;
        public const int SHPT_ARCZ = 13;
        public const int SHPT_POLYGONZ = 15;
        public const int SHPT_MULTIPOINTZ = 18;
        public const int SHPT_POINTM = 21;
        public const int SHPT_ARCM = 23;
        public const int SHPT_POLYGONM = 25;
        public const int SHPT_MULTIPOINTM = 28;
        public const int SHPT_MULTIPATCH = 31;

        public int filecode;
        public int dummy1;
        public int dummy2;
        public int dummy3;
        public int dummy4;
        public int dummy5;
        public int filelength;
        public int version;
        public int shapetyp;
        public double xmin;
        public double ymin;
        public double xmax;
        public double ymax;
        public double zmin;
        public double zmax;
        public double mmin;
        public double mmax;
        


        /**
         * Eigentliche Routine zum Lesen der Datei
         * 
         * @param outdata
         * @param inStream
         * @return
         * @throws IOException
         */
        public void readFile(BinaryReader inStream)
        {
            byte[] b1;
            byte[] b2 = new byte[4];
            // filecode and filelength are stored big-endian, so their bytes are reversed before
            // conversion. The five dummy integers in between are read little-endian and not
            // interpreted further.
            b1 = inStream.ReadBytes(4);
            b2[0] = b1[3];
            b2[1] = b1[2];
            b2[2] = b1[1];
            b2[3] = b1[0];
            filecode = BitConverter.ToInt32(b2, 0);
            dummy1 = inStream.ReadInt32();
            dummy2 = inStream.ReadInt32();
            dummy3 = inStream.ReadInt32();
            dummy4 = inStream.ReadInt32();
            dummy5 = inStream.ReadInt32();
            b1 = inStream.ReadBytes(4);
            b2[0] = b1[3];
            b2[1] = b1[2];
            b2[2] = b1[1];
            b2[3] = b1[0];
            // The stored length counts 16-bit words, so doubling gives bytes; for example, 50
            // becomes 100, the size of a header-only file.
            filelength =BitConverter.ToInt32(b2, 0) * 2; 
            version = inStream.ReadInt32();
            shapetyp = inStream.ReadInt32();
            xmin = inStream.ReadDouble();
            ymin = inStream.ReadDouble();
            xmax = inStream.ReadDouble();
            ymax = inStream.ReadDouble();
            zmin = inStream.ReadDouble();
            zmax = inStream.ReadDouble();
            mmin = inStream.ReadDouble();
            mmax = inStream.ReadDouble();
        }


        /// <summary>
        /// Shows only filecode, filelength (already in bytes), version and shapetyp, one per line.
        /// </summary>
        public string getValues()
        {
            return "filecode: " + filecode + Global.crlf +
                "filelength: " + filelength + Global.crlf +
                "version: " + version + Global.crlf +
                "shapetyp: " + shapetyp;
        }
    }
}
