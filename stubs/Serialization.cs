// Stand-in for the protocol framework (JetBrains.Serialization), not the real library: only the
// members that this project calls. A plain little-endian encoding: a bool is one byte, an int four
// and a long eight; a string is its length in UTF-16 units (-1 for null) and then the units.
using System.IO;

namespace JetBrains.Serialization
{
  public sealed class UnsafeWriter
  {
    private readonly MemoryStream myStream = new MemoryStream();
    private readonly BinaryWriter myWriter;

    public UnsafeWriter()
    {
      myWriter = new BinaryWriter(myStream);
    }

    public void Write(bool value) { myWriter.Write(value); }
    public void Write(int value) { myWriter.Write(value); }
    public void Write(long value) { myWriter.Write(value); }

    public void Write(string value)
    {
      if (value == null)
      {
        Write(-1);
        return;
      }
      Write(value.Length);
      foreach (var unit in value) myWriter.Write((ushort) unit);
    }

    public byte[] ToArray()
    {
      myWriter.Flush();
      return myStream.ToArray();
    }
  }

  public sealed class UnsafeReader
  {
    private readonly BinaryReader myReader;

    public UnsafeReader(byte[] data)
    {
      myReader = new BinaryReader(new MemoryStream(data));
    }

    public bool ReadBool() { return myReader.ReadBoolean(); }
    public int ReadInt() { return myReader.ReadInt32(); }
    public long ReadLong() { return myReader.ReadInt64(); }

    public string ReadString()
    {
      var length = ReadInt();
      if (length < 0) return null;
      var units = new char[length];
      for (var i = 0; i < length; i++) units[i] = (char) myReader.ReadUInt16();
      return new string(units);
    }
  }
}
