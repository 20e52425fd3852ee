/*
 * Buffers random-access reads and writes to a file through one in-memory window of BufferSize
 * bytes starting at bufferPosition. Read and Write copy at the logical position, and AdjustBuffer
 * moves the window when needed. Writes only mark the window dirty, so Close must run to flush
 * them.
 */
using System;
using System.IO;

namespace LORREVEX.Framework.Visualization
{
  public class FastFileStream
  {
    public FastFileStream(string path, FileMode fileMode)
    {
      fileStream = new FileStream(path, fileMode);
      Length = fileStream.Length;
      LoadBuffer();
    }
    public long Length { get; private set; }

    public void Close()
    {
      Save();
      fileStream.Close();
    }
    public void Seek(long offset)
    {
      // Moves only the logical position; file I/O waits for the next Read or Write.
      position = offset;
    }
    public void Write(byte[] array, int offset, int count)
    {
      Buffer.BlockCopy(array, offset, buffer, AdjustBuffer(count), count);
      position += count;
      if (position > Length)
        Length = position;
      dataChanged = true;
    }
    public void Read(byte[] array, int offset, int count)
    {
      Buffer.BlockCopy(buffer, AdjustBuffer(count), array, offset, count);
      position += count;
    }
    private int AdjustBuffer(int count)
    {
      long offset = position - bufferPosition;
      // With bufferPosition 0, position 4,999,990 and count 20, the end passes the window, so it
      // is flushed and reloaded from 4,999,990.
      if (offset + count >= BufferSize || offset < 0)
      {
        Save();
        bufferPosition = position;
        LoadBuffer();
        offset = 0;
      }
      return (int)offset;
    }
    private void LoadBuffer()
    {
      if (fileStream.Length <= bufferPosition)
        buffer = new byte[BufferSize];
      long l = fileStream.Seek(bufferPosition, SeekOrigin.Begin);
      if (l != bufferPosition)
        throw new Exception("Buffer error");
      int r = fileStream.Read(buffer, 0, BufferSize);
      // Zero-fills the part of the window past the end of the file.
      for (int i = r; i < BufferSize; i++)
        buffer[i] = 0;
    }
    private void Save()
    {
      if (dataChanged)
      {
        if (fileStream.Length <= bufferPosition)
          fileStream.SetLength(bufferPosition + 1);
        fileStream.Seek(bufferPosition, SeekOrigin.Begin);
        // Writes only up to the logical Length, so zero padding is not appended.
        fileStream.Write(buffer, 0, (int)Math.Min(BufferSize, Length - bufferPosition));
        dataChanged = false;
      }
    }
    private const int BufferSize = 5000000;
    private readonly FileStream fileStream;
    private byte[] buffer = new byte[BufferSize];
    private long bufferPosition;
    private bool dataChanged;
    private long position;
  }
}
