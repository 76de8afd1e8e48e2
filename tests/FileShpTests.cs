/*
 * Builds shapefile bytes in memory with Build and parses them with FileShp through Read. The tests
 * check point order and skipped null records, that other shape types give no points, that a
 * truncated file throws, and how Basis.getFilename strips the folder.
 */
using System.IO;
using IDW;
using Xunit;

public class FileShpTests
{
    /// <summary>
    /// The file code, the file length and the record header fields are big-endian, while
    /// BinaryWriter writes little-endian, so the bytes go out highest first: 9994 is 0x0000270A and
    /// becomes 00 00 27 0A.
    /// </summary>
    static void WriteBigEndian(BinaryWriter w, int value)
    {
        w.Write((byte)(value >> 24));
        w.Write((byte)(value >> 16));
        w.Write((byte)(value >> 8));
        w.Write((byte)value);
    }

    // A file header, then one record per entry: null for a null record, else X, Y and Z
    // followed by an M of 0 that the reader has to pass over.
    static byte[] Build(int shapetyp, params double[][] records)
    {
        var body = new MemoryStream();
        var b = new BinaryWriter(body);
        int nr = 1;
        foreach (double[] r in records)
        {
            WriteBigEndian(b, nr++);
            // The content length is in 16-bit words: 18 words are 36 bytes, that is the type (4)
            // plus four doubles (32); a null record is 2 words, the type alone.
            WriteBigEndian(b, r == null ? 2 : 18);
            if (r == null) { b.Write(FileShpHeader.SHPT_NULL); continue; }
            b.Write(shapetyp);
            b.Write(r[0]); b.Write(r[1]); b.Write(r[2]); b.Write(0.0);
        }

        var file = new MemoryStream();
        var w = new BinaryWriter(file);
        // The 100-byte header is made of the code (4), five unused ints (20), the length (4), the
        // version and type, each little-endian (8), and eight bounding-box doubles (64).
        WriteBigEndian(w, 9994);
        for (int i = 0; i < 5; i++) w.Write(0);
        // With three points and one null record the body is 3 × 44 + 12 = 144 bytes, so the header
        // stores (100 + 144) / 2 = 122 words.
        WriteBigEndian(w, (100 + (int)body.Length) / 2);
        w.Write(1000);
        w.Write(shapetyp);
        for (int i = 0; i < 8; i++) w.Write(0.0);
        w.Write(body.ToArray());
        return file.ToArray();
    }

    static FileShp Read(byte[] bytes)
    {
        var shp = new FileShp();
        shp.readFile(new BinaryReader(new MemoryStream(bytes)));
        return shp;
    }

    [Fact]
    public void PointZRecordsBecomePointsInFileOrderAndNullRecordsArePassedOver()
    {
        FileShp shp = Read(Build(FileShpHeader.SHPT_POINTZ,
            new[] { 100.0, 200.0, 1.5 }, null, new[] { 300.0, 400.0, 2.5 }, new[] { 500.0, 600.0, 3.5 }));

        Assert.Equal(FileShpHeader.SHPT_POINTZ, shp.header.shapetyp);
        // Expected in bytes, 244, although the file stores 122 words.
        Assert.Equal(100 + 3 * 44 + 12, shp.header.filelength);
        Assert.Equal(3, shp.points.Count);
        Assert.Equal(new[] { 100.0, 200.0, 1.5 }, new[] { shp.points[0].X, shp.points[0].Y, shp.points[0].W });
        Assert.Equal(new[] { 300.0, 400.0, 2.5 }, new[] { shp.points[1].X, shp.points[1].Y, shp.points[1].W });
        Assert.Equal(new[] { 500.0, 600.0, 3.5 }, new[] { shp.points[2].X, shp.points[2].Y, shp.points[2].W });
    }

    [Fact]
    public void OtherShapeTypesGiveNoPoints()
    {
        // The record is still written, but the reader stops after the header because of the shape
        // type.
        FileShp shp = Read(Build(FileShpHeader.SHPT_POINT, new[] { 100.0, 200.0, 1.5 }));

        Assert.Equal(FileShpHeader.SHPT_POINT, shp.header.shapetyp);
        Assert.Empty(shp.points);
    }

    [Fact]
    public void AFileShorterThanItsHeaderSaysThrowsForTheWindowToReport()
    {
        byte[] bytes = Build(FileShpHeader.SHPT_POINTM, new[] { 100.0, 200.0, 1.5 }, new[] { 300.0, 400.0, 2.5 });

        // Cutting 10 bytes leaves the last record 26 of its 36 bytes: the type, X and Y take 20,
        // and the value needs 8 of the 6 left, so reading throws.
        Assert.ThrowsAny<System.Exception>(() => Read(bytes[..^10]));
    }

    [Fact]
    public void TheHeaderShowsTheFileNameWithoutItsFolder()
    {
        Assert.Equal("punkte.shp", Basis.getFilename(@"C:\Daten\punkte.shp"));
        Assert.Equal("punkte.shp", Basis.getFilename("punkte.shp"));
    }
}
