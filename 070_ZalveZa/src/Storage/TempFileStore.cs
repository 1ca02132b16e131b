/*
 * Holds a list of byte blobs, either in memory or, when built with load true, appended to one
 * temporary file and read back on demand. AddEntry wraps each blob in a BlobEntry that writes it
 * to the end of the shared file and drops its in-memory copy. GetEntry then reads the blob back
 * from its recorded offset. LoadFrom and SaveTo move the blobs to and from XML children through a
 * Stream property, and Dispose closes and deletes the file.
 */
using System;
using System.IO;
using ZalveZa.TD.BuildDesigner.Utils;

namespace Storage
{
    class TempFileStore : IDisposable
    {
        public int EntryCount => list.Count;

        System.Collections.Generic.List<BlobEntry> list = null;

        internal FileStream BackingFile
        {
            get
            {
                return (FileStream)fileStream;
            }
        }

        object fileStream;
        object fileName;

        /// <summary>
        /// When load is false no file is opened, so entries keep their bytes in memory only.
        /// </summary>
        public TempFileStore(bool load)
        {
            list = new System.Collections.Generic.List<BlobEntry>();

            if (load)
            {
                // An empty string makes GetFileName return Path.GetTempFileName(), which creates
                // the file that OpenOrCreate then opens.
                fileName = GetFileName("");

                fileStream = new FileStream((string)fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            }
        }

        string GetFileName(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return System.IO.Path.GetTempFileName();
            }

            // Adds a separator so the random name lands inside the directory, e.g. "C:\tmp"
            // becomes "C:\tmp\" plus the name.
            if (s[s.Length - 1] != '\\')
            {
                s += "\\";
            }

            return s + System.IO.Path.GetRandomFileName();
        }

        public int AddEntry(byte[] b)
        {
            BlobEntry item = new BlobEntry(b, this);

            list.Add(item);

            // The returned index is the entry's list position, valid for GetEntry until
            // ReleaseEntries clears the list.
            return EntryCount - 1;
        }

        public byte[] GetEntry(int b)
        {
            return list[b].Stream;
        }

        public void ReleaseEntries()
        {
            foreach (BlobEntry item in list)
            {
                item.Dispose();
            }

            list.Clear();
        }

        public void LoadFrom(XmlItem xml)
        {
            ReleaseEntries();

            for (int index = 0; index < xml.Count; index++)
            {
                var item = xml[index];

                item.Text = item.GetProp("Stream", false);
            }

            // Decodes each Text as base64 and then clears it; invalid text throws partway, keeping
            // the entries already added.
            for (int index = 0; index < xml.Count; index++)
            {
                AddEntry(System.Convert.FromBase64String(xml[index].Text));

                xml[index].Text = "";
            }
        }

        public void SaveTo(XmlItem xml)
        {
            foreach (var item in list)
            {
                var child = xml.Add();
                child.Name = "item";
                child.SetProp("Stream", Converter.ToXml(item.Stream));

                // Without a file, Dispose would drop the only copy, so memory-held blobs are kept.
                if (BackingFile == null)
                    continue;

                item.Dispose();
            }
        }

        public void Dispose()
        {
            ReleaseEntries();

            if (fileStream == null)
                return;

            ((Stream)fileStream).Dispose();

            // Nulling the field makes a second Dispose return early.
            fileStream = null;

            File.Delete((string)fileName);
        }

        class BlobEntry : IDisposable
        {
            public byte[] Stream
            {
                get
                {
                    if (OwnerStream == null)
                        return binary;

                    System.IO.Stream s = OwnerStream;

                    // Locks the shared stream so Seek and Read from different entries cannot
                    // interleave.
                    lock (s)
                    {
                        OwnerStream.Seek(start, SeekOrigin.Begin);

                        binary = new byte[dataCount];

                        OwnerStream.Read(binary, 0, (int)dataCount);
                    }

                    return binary;
                }
            }

            byte[] binary;

            long start;

            long dataCount;

            public System.IO.Stream OwnerStream
            {
                get
                {
                    return ((TempFileStore)owner).BackingFile;
                }
            }

            void _Stream()
            {
                binary = null;
            }

            public void Dispose()
            {
                _Stream();
            }

            object owner;

            public BlobEntry(byte[] b, TempFileStore owner)
            {
                this.owner = owner;

                binary = b;

                if (OwnerStream == null)
                    return;

                // Each blob is appended at the end; start and dataCount mark the slice that Stream
                // reads back.
                OwnerStream.Seek(0, SeekOrigin.End);

                start = OwnerStream.Position;

                dataCount = b.Length;

                OwnerStream.Write(b, 0, (int)dataCount);

                OwnerStream.Flush();

                // Drops the in-memory copy now that the bytes live in the file.
                _Stream();
            }
        }
    }
}
