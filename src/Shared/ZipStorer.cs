namespace GarveRel.Shared
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Text;

    /// <summary>
    /// Reads and writes zip archives: the central directory lists the entries, and ExtractFile writes one
    /// entry to a file (stored, or deflated through DeflateStream). Create starts a new archive,
    /// AddFile and AddStream append entries, and Close writes the central directory.
    /// </summary>
    public class ZipStorer : IDisposable
    {
        /// <summary>
        /// Compression method of an entry, as the zip format numbers it.
        /// </summary>
        public enum Compression : ushort
        {
            Store = 0,
            Deflate = 8
        }

        /// <summary>
        /// One entry of the central directory.
        /// </summary>
        public struct ZipFileEntry
        {
            public Compression Method;
            public string FilenameInZip;
            public uint FileSize;
            public uint CompressedSize;
            public uint HeaderOffset;
            public uint Crc32;
            public DateTime ModifyTime;
            public string Comment;
            public bool EncodeUTF8;

            public override string ToString()
            {
                return this.FilenameInZip;
            }
        }

        private const uint EndOfCentralDirSignature = 0x06054b50;
        private const uint CentralDirEntrySignature = 0x02014b50;
        private const uint LocalHeaderSignature = 0x04034b50;

        private Stream zipFileStream;
        private byte[] centralDirImage;
        private FileAccess access;
        private string comment = string.Empty;
        private List<ZipFileEntry> files = new List<ZipFileEntry>();
        private static uint[] crcTable;

        /// <summary>
        /// True to write the names and comments of new entries in UTF-8 (and flag them so).
        /// </summary>
        public bool EncodeUTF8 = false;

        private ZipStorer()
        {
        }

        /// <summary>
        /// Creates a new zip file (an existing file is overwritten).
        /// </summary>
        /// <param name="filename">path of the zip file</param>
        /// <param name="comment">comment of the archive</param>
        public static ZipStorer Create(string filename, string comment)
        {
            ZipStorer zip = new ZipStorer();
            zip.comment = comment ?? string.Empty;
            zip.zipFileStream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
            zip.access = FileAccess.Write;
            return zip;
        }

        /// <summary>
        /// Tells whether a file exists and is a zip archive whose central directory can be read.
        /// </summary>
        public static bool CheckIsZipFile(string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                return false;
            }

            try
            {
                using (ZipStorer zip = Open(filename, FileAccess.Read))
                {
                    return true;
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the content of a file as a new entry.
        /// </summary>
        /// <param name="method">Store or Deflate</param>
        /// <param name="pathname">path of the file to add</param>
        /// <param name="filenameInZip">name of the entry in the archive</param>
        /// <param name="comment">comment of the entry</param>
        public void AddFile(Compression method, string pathname, string filenameInZip, string comment)
        {
            if (this.access == FileAccess.Read)
            {
                throw new InvalidOperationException("Writing is not allowed");
            }

            using (FileStream stream = new FileStream(pathname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                this.AddStream(method, filenameInZip, stream, File.GetLastWriteTime(pathname), comment);
            }
        }

        /// <summary>
        /// Adds the content of a stream, from its current position to its end, as a new entry.
        /// </summary>
        /// <param name="method">Store or Deflate</param>
        /// <param name="filenameInZip">name of the entry in the archive</param>
        /// <param name="source">stream to read</param>
        /// <param name="modTime">modification time of the entry</param>
        /// <param name="comment">comment of the entry</param>
        public void AddStream(Compression method, string filenameInZip, Stream source, DateTime modTime, string comment)
        {
            if (this.access == FileAccess.Read)
            {
                throw new InvalidOperationException("Writing is not allowed");
            }

            ZipFileEntry zfe = new ZipFileEntry();
            zfe.Method = method;
            zfe.EncodeUTF8 = this.EncodeUTF8;
            zfe.FilenameInZip = NormalizedFilename(filenameInZip);
            zfe.Comment = comment ?? string.Empty;
            zfe.ModifyTime = modTime;
            zfe.HeaderOffset = (uint)this.zipFileStream.Position;

            this.WriteLocalHeader(ref zfe);
            this.Store(ref zfe, source);
            this.UpdateCrcAndSizes(ref zfe);

            this.files.Add(zfe);
        }

        /// <summary>
        /// Opens an existing zip file.
        /// </summary>
        /// <param name="filename">path of the zip file</param>
        /// <param name="access">Read to read the entries</param>
        public static ZipStorer Open(string filename, FileAccess access)
        {
            ZipStorer zip = new ZipStorer();
            zip.zipFileStream = new FileStream(filename, FileMode.Open, access == FileAccess.Read ? FileAccess.Read : FileAccess.ReadWrite);
            zip.access = FileAccess.Read;

            if (zip.ReadFileInfo())
            {
                return zip;
            }

            zip.Close();
            throw new InvalidDataException("File error reading zip central directory");
        }

        /// <summary>
        /// Lists the entries of the central directory.
        /// </summary>
        public List<ZipFileEntry> ReadCentralDir()
        {
            if (this.centralDirImage == null)
            {
                throw new InvalidOperationException("Central directory currently does not exist");
            }

            List<ZipFileEntry> result = new List<ZipFileEntry>();

            for (int pointer = 0; pointer < this.centralDirImage.Length; )
            {
                uint signature = BitConverter.ToUInt32(centralDirImage, pointer);
                if (signature != CentralDirEntrySignature)
                {
                    break;
                }

                ushort flags = BitConverter.ToUInt16(centralDirImage, pointer + 8);
                ushort method = BitConverter.ToUInt16(centralDirImage, pointer + 10);
                uint modifyTime = BitConverter.ToUInt32(centralDirImage, pointer + 12);
                uint crc32 = BitConverter.ToUInt32(centralDirImage, pointer + 16);
                uint comprSize = BitConverter.ToUInt32(centralDirImage, pointer + 20);
                uint fileSize = BitConverter.ToUInt32(centralDirImage, pointer + 24);
                ushort filenameSize = BitConverter.ToUInt16(centralDirImage, pointer + 28);
                ushort extraSize = BitConverter.ToUInt16(centralDirImage, pointer + 30);
                ushort commentSize = BitConverter.ToUInt16(centralDirImage, pointer + 32);
                uint headerOffset = BitConverter.ToUInt32(centralDirImage, pointer + 42);
                int headerSize = 46 + filenameSize + extraSize + commentSize;

                // Bit 11 of the flags marks names and comments written in UTF-8.
                Encoding encoder = (flags & 0x0800) != 0 ? Encoding.UTF8 : DefaultEncoding;

                ZipFileEntry entry = new ZipFileEntry();
                entry.Method = (Compression)method;
                entry.FilenameInZip = encoder.GetString(centralDirImage, pointer + 46, filenameSize);
                entry.FileSize = fileSize;
                entry.CompressedSize = comprSize;
                entry.HeaderOffset = headerOffset;
                entry.Crc32 = crc32;
                entry.ModifyTime = DosTimeToDateTime(modifyTime);

                result.Add(entry);
                pointer += headerSize;
            }

            return result;
        }

        /// <summary>
        /// Writes the content of an entry to a file; an entry naming a folder creates the folder.
        /// </summary>
        /// <param name="zfe">entry from ReadCentralDir</param>
        /// <param name="filename">path of the file to write</param>
        /// <returns>false when the entry is compressed in a way that cannot be read</returns>
        public bool ExtractFile(ZipFileEntry zfe, string filename)
        {
            string path = Path.GetDirectoryName(filename);
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            if (zfe.FilenameInZip.EndsWith("/") || zfe.FilenameInZip.EndsWith("\\"))
            {
                if (!Directory.Exists(filename))
                {
                    Directory.CreateDirectory(filename);
                }
                return true;
            }

            if (zfe.Method != Compression.Store && zfe.Method != Compression.Deflate)
            {
                return false;
            }

            bool result;
            using (Stream output = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                result = this.ExtractFile(zfe, output);
            }

            File.SetCreationTime(filename, zfe.ModifyTime);
            File.SetLastWriteTime(filename, zfe.ModifyTime);

            return result;
        }

        /// <summary>
        /// Writes the content of an entry to a stream.
        /// </summary>
        private bool ExtractFile(ZipFileEntry zfe, Stream stream)
        {
            // The data follows the local header, whose name and extra field lengths may differ
            // from those of the central directory.
            byte[] signature = new byte[4];
            this.zipFileStream.Seek(zfe.HeaderOffset, SeekOrigin.Begin);
            ReadFully(this.zipFileStream, signature, 4);
            if (BitConverter.ToUInt32(signature, 0) != LocalHeaderSignature)
            {
                return false;
            }

            byte[] lengths = new byte[4];
            this.zipFileStream.Seek(zfe.HeaderOffset + 26, SeekOrigin.Begin);
            ReadFully(this.zipFileStream, lengths, 4);
            ushort filenameSize = BitConverter.ToUInt16(lengths, 0);
            ushort extraSize = BitConverter.ToUInt16(lengths, 2);
            long dataOffset = zfe.HeaderOffset + 30 + filenameSize + extraSize;

            Stream inStream;
            if (zfe.Method == Compression.Store)
            {
                inStream = this.zipFileStream;
            }
            else if (zfe.Method == Compression.Deflate)
            {
                inStream = new DeflateStream(this.zipFileStream, CompressionMode.Decompress, true);
            }
            else
            {
                return false;
            }

            this.zipFileStream.Seek(dataOffset, SeekOrigin.Begin);

            byte[] buffer = new byte[16384];
            uint bytesPending = zfe.FileSize;
            try
            {
                while (bytesPending > 0)
                {
                    int bytesRead = inStream.Read(buffer, 0, (int)Math.Min(bytesPending, (uint)buffer.Length));
                    if (bytesRead <= 0)
                    {
                        return false;
                    }
                    stream.Write(buffer, 0, bytesRead);
                    bytesPending -= (uint)bytesRead;
                }
                stream.Flush();
            }
            finally
            {
                if (inStream != this.zipFileStream)
                {
                    inStream.Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// Closes the zip file.
        /// </summary>
        public void Close()
        {
            if (this.zipFileStream != null)
            {
                if (this.access != FileAccess.Read)
                {
                    this.WriteCentralDir();
                }
                this.zipFileStream.Flush();
                this.zipFileStream.Dispose();
                this.zipFileStream = null;
            }
        }

        public void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// Encoding of names not flagged as UTF-8: the zip format's code page 437, or UTF-8
        /// where the runtime lacks that code page.
        /// </summary>
        private static Encoding DefaultEncoding
        {
            get
            {
                try
                {
                    return Encoding.GetEncoding(437);
                }
                catch (NotSupportedException)
                {
                    return Encoding.UTF8;
                }
                catch (ArgumentException)
                {
                    return Encoding.UTF8;
                }
            }
        }

        /// <summary>
        /// Finds the end of central directory record (searched backwards from the end, past a
        /// possible archive comment) and reads the central directory.
        /// </summary>
        private bool ReadFileInfo()
        {
            if (this.zipFileStream.Length < 22)
            {
                return false;
            }

            try
            {
                long lastPosition = Math.Max(0, this.zipFileStream.Length - 22 - 65535);
                byte[] record = new byte[22];
                for (long position = this.zipFileStream.Length - 22; position >= lastPosition; position--)
                {
                    this.zipFileStream.Seek(position, SeekOrigin.Begin);
                    ReadFully(this.zipFileStream, record, 22);
                    if (BitConverter.ToUInt32(record, 0) != EndOfCentralDirSignature)
                    {
                        continue;
                    }

                    uint centralSize = BitConverter.ToUInt32(record, 12);
                    uint centralDirOffset = BitConverter.ToUInt32(record, 16);
                    ushort commentSize = BitConverter.ToUInt16(record, 20);

                    // The comment must reach exactly to the end of the file.
                    if (position + 22 + commentSize != this.zipFileStream.Length)
                    {
                        continue;
                    }
                    if (centralDirOffset + (long)centralSize > position)
                    {
                        return false;
                    }

                    this.centralDirImage = new byte[centralSize];
                    this.zipFileStream.Seek(centralDirOffset, SeekOrigin.Begin);
                    ReadFully(this.zipFileStream, this.centralDirImage, (int)centralSize);
                    return true;
                }
            }
            catch (EndOfStreamException)
            {
            }

            return false;
        }

        private static string NormalizedFilename(string filename)
        {
            string name = filename.Replace('\\', '/');
            int pos = name.IndexOf(':');
            if (pos >= 0)
            {
                name = name.Remove(0, pos + 1);
            }
            return name.Trim('/');
        }

        private Encoding EntryEncoding(ZipFileEntry zfe)
        {
            return zfe.EncodeUTF8 ? Encoding.UTF8 : DefaultEncoding;
        }

        private static ushort EntryFlags(ZipFileEntry zfe)
        {
            return (ushort)(zfe.EncodeUTF8 ? 0x0800 : 0);
        }

        /// <summary>
        /// Local file header; CRC and sizes are written as zero and set by UpdateCrcAndSizes.
        /// </summary>
        private void WriteLocalHeader(ref ZipFileEntry zfe)
        {
            byte[] encodedName = this.EntryEncoding(zfe).GetBytes(zfe.FilenameInZip);

            BinaryWriter writer = new BinaryWriter(this.zipFileStream);
            writer.Write(LocalHeaderSignature);
            writer.Write((ushort)20);                       // version needed to extract
            writer.Write(EntryFlags(zfe));
            writer.Write((ushort)zfe.Method);
            writer.Write(DateTimeToDosTime(zfe.ModifyTime));
            writer.Write((uint)0);                          // crc32
            writer.Write((uint)0);                          // compressed size
            writer.Write((uint)0);                          // uncompressed size
            writer.Write((ushort)encodedName.Length);
            writer.Write((ushort)0);                        // extra field length
            writer.Write(encodedName);
            writer.Flush();
        }

        /// <summary>
        /// Copies the source to the archive (deflated or stored), counting sizes and the CRC-32.
        /// </summary>
        private void Store(ref ZipFileEntry zfe, Stream source)
        {
            uint[] table = CrcTable;
            uint crc = 0xffffffff;
            long totalRead = 0;
            long start = this.zipFileStream.Position;

            Stream outStream = zfe.Method == Compression.Store
                ? this.zipFileStream
                : new DeflateStream(this.zipFileStream, CompressionMode.Compress, true);
            try
            {
                byte[] buffer = new byte[16384];
                int bytesRead;
                while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    totalRead += bytesRead;
                    for (int i = 0; i < bytesRead; i++)
                    {
                        crc = table[(crc ^ buffer[i]) & 0xff] ^ (crc >> 8);
                    }
                    outStream.Write(buffer, 0, bytesRead);
                }
            }
            finally
            {
                if (outStream != this.zipFileStream)
                {
                    outStream.Dispose();
                }
            }

            this.zipFileStream.Flush();
            zfe.FileSize = (uint)totalRead;
            zfe.CompressedSize = (uint)(this.zipFileStream.Position - start);
            zfe.Crc32 = crc ^ 0xffffffff;
        }

        private void UpdateCrcAndSizes(ref ZipFileEntry zfe)
        {
            long lastPosition = this.zipFileStream.Position;

            this.zipFileStream.Seek(zfe.HeaderOffset + 14, SeekOrigin.Begin);
            BinaryWriter writer = new BinaryWriter(this.zipFileStream);
            writer.Write(zfe.Crc32);
            writer.Write(zfe.CompressedSize);
            writer.Write(zfe.FileSize);
            writer.Flush();

            this.zipFileStream.Seek(lastPosition, SeekOrigin.Begin);
        }

        /// <summary>
        /// Writes the central directory of the added entries and the end of central directory record.
        /// </summary>
        private void WriteCentralDir()
        {
            this.zipFileStream.Seek(0, SeekOrigin.End);
            long centralOffset = this.zipFileStream.Position;

            BinaryWriter writer = new BinaryWriter(this.zipFileStream);
            foreach (ZipFileEntry zfe in this.files)
            {
                Encoding encoder = this.EntryEncoding(zfe);
                byte[] encodedName = encoder.GetBytes(zfe.FilenameInZip);
                byte[] encodedComment = encoder.GetBytes(zfe.Comment ?? string.Empty);

                writer.Write(CentralDirEntrySignature);
                writer.Write((ushort)20);                   // version made by
                writer.Write((ushort)20);                   // version needed to extract
                writer.Write(EntryFlags(zfe));
                writer.Write((ushort)zfe.Method);
                writer.Write(DateTimeToDosTime(zfe.ModifyTime));
                writer.Write(zfe.Crc32);
                writer.Write(zfe.CompressedSize);
                writer.Write(zfe.FileSize);
                writer.Write((ushort)encodedName.Length);
                writer.Write((ushort)0);                    // extra field length
                writer.Write((ushort)encodedComment.Length);
                writer.Write((ushort)0);                    // disk number start
                writer.Write((ushort)0);                    // internal attributes
                writer.Write((uint)0);                      // external attributes
                writer.Write(zfe.HeaderOffset);
                writer.Write(encodedName);
                writer.Write(encodedComment);
            }

            long centralSize = this.zipFileStream.Position - centralOffset;
            byte[] archiveComment = (this.EncodeUTF8 ? Encoding.UTF8 : DefaultEncoding).GetBytes(this.comment);

            writer.Write(EndOfCentralDirSignature);
            writer.Write((ushort)0);                        // number of this disk
            writer.Write((ushort)0);                        // disk with the central directory
            writer.Write((ushort)this.files.Count);
            writer.Write((ushort)this.files.Count);
            writer.Write((uint)centralSize);
            writer.Write((uint)centralOffset);
            writer.Write((ushort)archiveComment.Length);
            writer.Write(archiveComment);
            writer.Flush();

            this.files.Clear();
            this.access = FileAccess.Read;
        }

        private static uint[] CrcTable
        {
            get
            {
                if (crcTable == null)
                {
                    uint[] table = new uint[256];
                    for (uint i = 0; i < 256; i++)
                    {
                        uint c = i;
                        for (int k = 0; k < 8; k++)
                        {
                            c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                        }
                        table[i] = c;
                    }
                    crcTable = table;
                }
                return crcTable;
            }
        }

        /// <summary>
        /// Converts a DateTime to an MS-DOS date and time (date in the high word).
        /// </summary>
        private static uint DateTimeToDosTime(DateTime dt)
        {
            if (dt.Year < 1980)
            {
                dt = new DateTime(1980, 1, 1);
            }
            return (uint)((dt.Second / 2) | (dt.Minute << 5) | (dt.Hour << 11)
                | (dt.Day << 16) | (dt.Month << 21) | ((dt.Year - 1980) << 25));
        }

        private static void ReadFully(Stream stream, byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    throw new EndOfStreamException();
                }
                offset += read;
            }
        }

        /// <summary>
        /// Converts an MS-DOS date and time (date in the high word) to a DateTime.
        /// </summary>
        private static DateTime DosTimeToDateTime(uint dt)
        {
            int year = (int)(dt >> 25) + 1980;
            int month = (int)(dt >> 21) & 15;
            int day = (int)(dt >> 16) & 31;
            int hours = (int)(dt >> 11) & 31;
            int minutes = (int)(dt >> 5) & 63;
            int seconds = (int)(dt & 31) * 2;

            if (month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month)
                || hours > 23 || minutes > 59 || seconds > 59)
            {
                return DateTime.Now;
            }

            return new DateTime(year, month, day, hours, minutes, seconds);
        }
    }
}
