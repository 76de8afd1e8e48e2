/*
 * Reads the 8-byte header in front of a record: two 32-bit big-endian integers. Their bytes are
 * reversed before BitConverter, which reads little-endian on little-endian machines.
 */
using System;
using System.IO;

namespace IDW
{
    
    public class FileRecordShpHeader
    {
        public int nr;
        public int laenge;

        /**
         * Eigentliche Routine zum Lesen der Datei
         * 
         * @param outdata
         * @param inStream
         * @return
         * @throws IOException
         */
        public int readFile(BinaryReader inStream)
        {
            byte[] b1;
            byte[] b2 = new byte[4];
            b1 = inStream.ReadBytes(4);
            b2[0] = b1[3];
            b2[1] = b1[2];
            b2[2] = b1[1];
            b2[3] = b1[0];
            nr = BitConverter.ToInt32(b2, 0);

            b1 = inStream.ReadBytes(4);
            b2[0] = b1[3];
            b2[1] = b1[2];
            b2[2] = b1[1];
            b2[3] = b1[0];
            laenge = BitConverter.ToInt32(b2, 0);

            // The 8 returned is the number of bytes this call consumed.
            return 8;

        }

    }
}
