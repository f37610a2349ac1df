/*
 * Keeps one zip archive open in memory and stages per-entry changes in a dictionary keyed by entry
 * name until one of the save methods applies them. K loads a file, which may start with a
 * three-byte marker, an IV length byte and the IV, followed by encrypted zip data, or may be a
 * plain zip. U reads entry bytes through a cache and a shared growable buffer. FP seeds the change
 * set from the open archive and PP stages new content, or restores an entry. JP rewrites the
 * opened file in place, MP exports a copy, XP saves as and switches over, and LP saves as a plain
 * zip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using System.Security.Cryptography;

namespace A
{
    public sealed class DP
    {
        /// <summary>
        /// The archive currently open, built over archiveStream; null after O or cq, or before any
        /// K.
        /// </summary>
        private ZipFile archive;
        private string archivePath;
        /// <summary>
        /// After K this is always a MemoryStream; after LP it is the open file stream itself.
        /// </summary>
        private Stream archiveStream;
        /// <summary>
        /// Set only when K had to fall back to read-only access; JP refuses to save while it is
        /// true.
        /// </summary>
        private bool readOnly = false;
        private static DP instance;
        private Dictionary<String, EntryChange> changes = new Dictionary< String, EntryChange>();
        /// <summary>
        /// Applied to the archive before each lookup; JP clears it on the archive before updating.
        /// </summary>
        private String password = CA.P(6889); 
        /// <summary>
        /// Shared result buffer for U, reused across calls and only ever enlarged, so its length
        /// can exceed the size of the entry just read.
        /// </summary>
        private Byte[] buffer;
        /// <summary>
        /// Holds the full bytes of each entry U has read. O, K, JP, XP and LP clear it, while cq
        /// leaves it able to answer U.
        /// </summary>
        private Dictionary<string, byte[]> cache = new Dictionary<string, byte[]>();
        public DP()
        {
        }

        /// <summary>
        /// Creates the instance lazily on first use. ArchiveEntrySource always reads through Q, so
        /// copying unchanged entries relies on Q being the instance that holds the open archive.
        /// </summary>
        public static DP Q
        {
            get
            {
                if (instance == null)
                {
                    instance = new DP();
                }
                return instance;
            }
        }
        /// <summary>
        /// Only drops the reference; the archive is not closed here, and the next Q call builds a
        /// fresh instance.
        /// </summary>
        public static void H()
        {
            instance = null;
        }

        ~DP()
        {
            buffer = null;
        }
        /// <summary>
        /// Unchanged keeps the archive's own bytes, FromFile and FromStream supply new content, and
        /// Removed drops the entry.
        /// </summary>
        private enum EntryState { Unchanged = 0, FromFile, FromStream, Removed };

        /// <summary>
        /// Path is meaningful only for FromFile and Stream only for FromStream.
        /// </summary>
        private sealed class EntryChange
        {
            public EntryState State;
            public String Path;
            public Stream Stream;
        }
        /// <summary>
        /// Leaves archivePath and archiveStream as they were; only the archive, the staged changes
        /// and the cache are reset.
        /// </summary>
        public void O()
        {
            changes.Clear();
            cache.Clear();
            if (archive != null) archive.Close();
            archive = null;
            readOnly = false;
        }
        /// <summary>
        /// Opens read-write first and falls back to read-only access on
        /// UnauthorizedAccessException. Either way the whole content is copied into a MemoryStream
        /// and the file is closed, so the file is not held open afterwards.
        /// </summary>
        public void K(String fileName)
        {
            this.changes.Clear();
            cache.Clear();
            if (archive != null) archive.Close();
            archive = null;
            readOnly = false;
            Stream source;
            try
            {
                source = File.Open(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
            } catch ( System.UnauthorizedAccessException )
            {
                source = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                readOnly = true;
            }
            archivePath = fileName;
            Byte[] c = new Byte[3];
            source.Read(c, 0, 3);
            ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            String c_s = enc.GetString(c);
            // The marker check compares only the first three characters. Example: a 1000-byte
            // marked file with a 16-byte IV has 3 + 1 + 16 = 20 header bytes, leaving 980 bytes of
            // ciphertext.
            if (c_s == CA.P(6823).Substring(0, 3)) 
            {
                TL cipher = new TL();
                int _ = source.Read(c, 0, 1);
                // One length byte, so the IV stored in the header can be at most 255 bytes long.
                int l = c[0];
                c = new Byte[l];
                int __ = source.Read(c, 0, l);
                cipher.O(c);
                int length = (int)source.Length - (int)source.Position;
                c = new Byte[length];
                Stream stream = new CryptoStream(source, cipher.S(), CryptoStreamMode.Read);
                int read = 0, n;
                while (read < length && (n = stream.Read(c, read, length - read)) > 0) read += n;
                stream.Flush();
                source.Close();
                stream.Close();
                Stream str = new MemoryStream();
                str.Write(c, 0, read);
                c = null;
                source = str;
            }
            else
            {
                long _ = source.Seek(0, SeekOrigin.Begin);
                int length = (int)source.Length;
                c = new Byte[length];
                int read = source.Read(c, 0, length);
                source.Close();
                Stream str = new MemoryStream();
                str.Write(c, 0, read);
                c = null;
                source = str;
            }
            // The MemoryStream position sits at its end after writing, and ZipFile must read from
            // the start.
            source.Seek(0, SeekOrigin.Begin);
            archiveStream = source;
            archive = new ZipFile(source);
            archive.Password = this.password;
        }
        /// <summary>
        /// Returns a live stream from the archive, bypassing the cache; null when no archive is
        /// open or the entry is missing.
        /// </summary>
        public Stream N(String entryName)
        {
            if (archive != null)
            {
                archive.Password = password;
                ZipEntry ze = archive.GetEntry(entryName);
                if (ze != null) return archive.GetInputStream(ze);
            }
            return null;
        }
        /// <summary>
        /// On a cache hit it returns the cached array itself. On a miss it returns the shared
        /// buffer, which the next miss overwrites, so callers must honour size rather than the
        /// array length.
        /// </summary>
        public Byte[] U(String entryName, out int size)
        {
            Byte[] b;
            if (cache.TryGetValue(entryName, out b)) 
            {
                size = b.Length;
                return b;
            }
            if (this.archive != null)
            {
                this.archive.Password = password;
                ZipEntry ze = this.archive.GetEntry(entryName);
                if (ze != null)
                {
                    Stream st = this.archive.GetInputStream(ze);
                    MemoryStream content = new MemoryStream();
                    st.CopyTo(content);
                    st.Close();
                    size = (int)content.Length;
                    int d = 0;
                    if ( buffer != null ) d = buffer.Length;
                    if (size > d)
                    {
                        if (d == 0) d = 1024;
                        while (size > d && d <= int.MaxValue / 2) d *= 2;
                        if (size > d) d = size;
                        buffer = new byte[d];
                    }
                    // GetBuffer avoids an extra copy, while ToArray gives the cache its own
                    // exactly sized array.
                    Array.Copy(content.GetBuffer(), buffer, size);
                    cache[entryName] = content.ToArray();
                    return buffer;
                }
            }
            size = 0;
            return null;
        }
        /// <summary>
        /// Lets a ZipFile being written pull the bytes of an unchanged entry from the current
        /// archive. GetSource runs during CommitUpdate, so the source archive must still be open at
        /// that point.
        /// </summary>
        private sealed class ArchiveEntrySource : IStaticDataSource
        {
            private String entryName;

            public ArchiveEntrySource(String entryName) 
            {
                this.entryName = entryName;
            }

            public Stream GetSource()
            {
                int i;
                Byte[] b = DP.Q.U(entryName, out i);
                if (b != null)
                {
                    return new MemoryStream(b, 0, i);
                }
                return null;
            }
        }

        /// <summary>
        /// Every entry of the open archive gets a record, so MP, XP and LP, which write only what
        /// is in changes, will include it. Removed when removeAll is true, otherwise Unchanged.
        /// </summary>
        public void FP(bool removeAll)
        {
            this.changes.Clear();
            if (archive != null)
            {
                foreach (ZipEntry ze in archive)
                {
                    EntryChange change = new EntryChange();
                    change.State = removeAll ? EntryState.Removed : EntryState.Unchanged;
                    this.changes.Add(ze.Name , change);
                }
            }
        }
        /// <summary>
        /// With replace, the entry takes the file's content. Without replace, a Removed entry is
        /// restored to Unchanged and path is ignored, and any other existing state is left alone.
        /// An unknown name is always added as FromFile.
        /// </summary>
        public void PP(String entryName, String path, bool replace)
        {
            EntryChange change;
            if (this.changes.TryGetValue(entryName,out change ) )
            {
                if (replace) 
                {
                    change.State = EntryState.FromFile;
                    change.Path = path;
                    return;
                }

                if (change.State == EntryState.Removed)
                {
                    change.State = EntryState.Unchanged;
                    return;
                }
            }
            else
            {
                change = new EntryChange();
                change.State = EntryState.FromFile;
                change.Path = path;
                this.changes.Add(entryName, change);
            }
        }

        public void PP(String entryName, Stream stream, bool replace)
        {
            // The stream is rewound and kept by reference until commit, so it must be seekable and
            // stay open until then.
            stream.Position = 0L;
            EntryChange change;
            if (this.changes.TryGetValue(entryName, out change))
            {
                if (replace) 
                {
                    change.State = EntryState.FromStream;
                    change.Stream = stream;
                    return;
                }

                if (change.State == EntryState.Removed)
                {
                    change.State = EntryState.Unchanged;
                    return;
                }
            }
            else
            {
                change = new EntryChange();
                change.State = EntryState.FromStream;
                change.Stream = stream;
                this.changes.Add(entryName, change);
            }
        }

        /// <summary>
        /// Supplies staged content to ZipFile.Add. GetSource opens the file only when the archive
        /// is committed.
        /// </summary>
        private sealed class ChangeSource : IStaticDataSource
        {
            private EntryChange change;

            public ChangeSource(EntryChange change)
            {
                this.change = change;
                if (this.change.State == EntryState.FromFile)
                {
                    // Checking at construction makes a missing file throw when the change is added
                    // to the update rather than midway through CommitUpdate.
                    if (!File.Exists(change.Path))
                        throw new FileNotFoundException(CA.P(6914), this.change.Path);
                }
            }
            public Stream GetSource()
            {
                if (this.change.State == EntryState.FromStream)
                {
                    return this.change.Stream;
                }
                else if (this.change.State == EntryState.FromFile)
                {
                    return File.OpenRead(this.change.Path);
                }
                return null;
            }
        }

        /// <summary>
        /// Applies only changes whose state is not Unchanged: any existing entry of that name is
        /// deleted, then FromFile and FromStream content is added, so Removed results in deletion
        /// alone. The result is written back, encrypted, to archivePath.
        /// </summary>
        public void JP()
        {
            if (readOnly) throw new InvalidOperationException(CA.P(6830));
            archive.Password = null;
            archive.BeginUpdate();
            foreach (KeyValuePair<String,EntryChange> p in changes)
            {
                string k = p.Key;
                EntryChange v = p.Value;
                if (v.State != EntryState.Unchanged)
                {
                    if (archive.GetEntry(k) != null)
                    {
                        archive.Delete(k);
                    }
                    if (v.State == EntryState.FromFile || v.State == EntryState.FromStream)
                    {
                        archive.Add(new ChangeSource(v),k);
                    }
                }
            }
           
            
            // Clearing before commit is harmless because each ChangeSource keeps its own
            // EntryChange reference.
            changes.Clear();
            archive.CommitUpdate();
            cache.Clear();

            Stream str_to = archiveStream;
            // Since K always leaves a MemoryStream, this copy runs when the archive sits on a file
            // stream, as after LP. The file is recreated below with FileMode.Create, so its
            // content is moved into memory first.
            if (!(str_to is MemoryStream))
            {
                str_to = new MemoryStream();
                archiveStream.Position = 0;
                archiveStream.CopyTo(str_to);
                str_to.Position = 0;
                archive.Close();
                archiveStream.Close();
                archiveStream = str_to;
                archive = new ZipFile(str_to);
            }
            Stream str_orig = File.Open(archivePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            TL tl = new TL();
            // Writes the same three-byte marker that K checks, then the IV length byte and the IV,
            // matching the layout K parses.
            str_orig.Write(new System.Text.ASCIIEncoding().GetBytes(CA.P(6823)), 0, 3);
            Byte[] IV = tl.H();
            str_orig.WriteByte((byte)IV.Length);
            str_orig.Write(IV, 0, IV.Length);
            str_orig = new CryptoStream(str_orig, tl.T(), CryptoStreamMode.Write);
            int length = (int)str_to.Length;
            Byte[] _b = new Byte[length];
            long _ = str_to.Seek(0, SeekOrigin.Begin);
            int read = str_to.Read(_b, 0, length);
            str_orig.Write(_b, 0, read);
            str_orig.Flush();
            str_orig.Close();
            
        }

        /// <summary>
        /// Builds a new zip in memory from the change set alone, so entries never recorded by FP or
        /// PP are left out, and Removed ones are skipped. The archive, changes and cache stay as
        /// they were, so a later JP still targets archivePath.
        /// </summary>
        public void MP(String fileName)
        {
            Stream str = new MemoryStream();
            ZipFile zf = ZipFile.Create(str);
            zf.BeginUpdate();
            foreach (KeyValuePair<String, EntryChange> p in this.changes)
            {
                string k = p.Key;
                EntryChange v = p.Value;
                if (v.State == EntryState.Unchanged) 
                {
                    zf.Add(new ArchiveEntrySource(k), k);
                }
                else 
                {
                    if (v.State == EntryState.FromFile || v.State == EntryState.FromStream)
                    {
                        zf.Add(new ChangeSource(v), k);
                    }
                }
            }
            zf.CommitUpdate();
            Stream str_orig = File.Open(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            // This code is to encrypt 
            TL tl = new TL();
            str_orig.Write(new System.Text.ASCIIEncoding().GetBytes(CA.P(6823)), 0, 3);
            Byte[] IV = tl.H();
            str_orig.WriteByte((byte)IV.Length);
            str_orig.Write(IV, 0, IV.Length);
            str_orig = new CryptoStream(str_orig, tl.T(), CryptoStreamMode.Write);
            int length = (int)str.Length;
            Byte[] _b = new Byte[length];
            long _ = str.Seek(0, SeekOrigin.Begin);
            int read = str.Read(_b, 0, length);
            str_orig.Write(_b, 0, read);
            str_orig.Flush();
            str_orig.Close();
        }

        /// <summary>
        /// Same build as MP, but the new in-memory zip then becomes the current archive at
        /// fileName. The old archive is closed only after CommitUpdate because ArchiveEntrySource
        /// reads from it during the commit.
        /// </summary>
        public void XP(String fileName)
        {
            Stream str = new MemoryStream();
            ZipFile zf = ZipFile.Create(str);
            zf.BeginUpdate();
            foreach (KeyValuePair<String, EntryChange> p in this.changes)
            {
                string k = p.Key;
                EntryChange v = p.Value;
                if (v.State == EntryState.Unchanged) 
                {
                    zf.Add(new ArchiveEntrySource(k), k);
                }
                else 
                {
                    if (v.State == EntryState.FromFile || v.State == EntryState.FromStream)
                    {
                        zf.Add(new ChangeSource(v), k);
                    }
                }
            }
            this.changes.Clear();
            zf.CommitUpdate();
            cache.Clear();
            if (archive != null) archive.Close();
            archive = zf;
            archiveStream = str;
            archivePath = fileName;
            readOnly = false;
            Stream str_orig = File.Open(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);

            TL tl = new TL();
            str_orig.Write(new System.Text.ASCIIEncoding().GetBytes(CA.P(6823)), 0, 3);
            Byte[] IV = tl.H();
            str_orig.WriteByte((byte)IV.Length);
            str_orig.Write(IV, 0, IV.Length);
            str_orig = new CryptoStream(str_orig, tl.T(), CryptoStreamMode.Write);
            int length = (int)str.Length;
            Byte[] _b = new Byte[length];
            long _ = str.Seek(0, SeekOrigin.Begin);
            int read = str.Read(_b, 0, length);
            str_orig.Write(_b, 0, read);
            str_orig.Flush();
            str_orig.Close();
        }

        /// <summary>
        /// Writes a plain zip straight to fileName with no marker or encryption, and keeps that
        /// file stream open as archiveStream. A later K of this file takes the unmarked branch.
        /// </summary>
        public void LP(String fileName)
        {
            Stream str = File.Open(fileName , FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            ZipFile zf = ZipFile.Create(str);
            zf.BeginUpdate();
            foreach (KeyValuePair<String, EntryChange> p in this.changes)
            {
                string k = p.Key;
                EntryChange v = p.Value;
                if (v.State == EntryState.Unchanged) { zf.Add(new ArchiveEntrySource(k), k); }
                else 
                {
                    if (v.State == EntryState.FromFile || v.State == EntryState.FromStream)
                    {
                        zf.Add(new ChangeSource(v), k);
                    }
                }
            }
            this.changes.Clear();
            zf.CommitUpdate();
            cache.Clear();
            if (archive != null) archive.Close();
            archive = zf;
            archiveStream = str;
            archivePath = fileName;
            readOnly = false;
        }

        /// <summary>
        /// Closes the archive but keeps the staged changes; afterwards N returns null and CP
        /// returns false.
        /// </summary>
        internal void cq()
        {
            if ( archive != null ) archive.Close();
            archive = null;
        }

        /// <summary>
        /// Reports whether the open archive has an entry of that name; always false when no archive
        /// is open.
        /// </summary>
        public bool CP(String entryName)
        {
            if (archive == null) return false;
            archive.Password = password;
            ZipEntry ze = archive.GetEntry(entryName);
            if ( ze != null ) return true;
            return false;
        }
        /// <summary>
        /// True only after K had to open the file read-only; LP and XP reset it to false.
        /// </summary>
        public bool SP
        {
            get
            {
                return readOnly;
            }
        }
    }
}
