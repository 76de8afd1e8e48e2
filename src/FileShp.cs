using System.Collections.Generic;
using System.IO;

namespace IDW
{
    /// <summary>
    /// Reads the measured points of a shapefile: the file header, then each record's header and
    /// content. Only PointZ and PointM carry a value; other shape types leave points empty.
    /// </summary>
    public class FileShp
    {
        public FileShpHeader header = new FileShpHeader();
        public List<WeightedPoint> points = new List<WeightedPoint>();

        public void readFile(BinaryReader inStream)
        {
            header.readFile(inStream);
            if (header.shapetyp != FileShpHeader.SHPT_POINTZ && header.shapetyp != FileShpHeader.SHPT_POINTM) return;

            FileRecordShpHeader recordHeader = new FileRecordShpHeader();
            // filelength counts the 100-byte file header too.
            int used = 100;
            while (used < header.filelength)
            {
                used += recordHeader.readFile(inStream);
                // The content length is given in 16-bit words; reading it whole passes over the
                // optional fields after the value.
                byte[] content = inStream.ReadBytes(recordHeader.laenge * 2);
                used += recordHeader.laenge * 2;
                using (BinaryReader record = new BinaryReader(new MemoryStream(content)))
                {
                    if (record.ReadInt32() == FileShpHeader.SHPT_NULL) continue;
                    double x = record.ReadDouble();
                    double y = record.ReadDouble();
                    // Z for PointZ, M for PointM: in both cases the double right after Y.
                    points.Add(new WeightedPoint(x, y, record.ReadDouble()));
                }
            }
        }
    }
}
