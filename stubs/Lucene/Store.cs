// Stand-in for Lucene.Net 2.9 over Lucene.Net 4.8: the members of Lucene.Net.Store that DBIndex calls.
extern alias Lucene48;
using System;
using System.IO;

namespace Lucene.Net.Store
{
    /// <summary>
    /// Folder that holds an index
    /// </summary>
    public abstract class Directory
    {
        /// <summary>
        /// Lucene.Net 4.8's directory that does the work
        /// </summary>
        internal readonly Lucene48::Lucene.Net.Store.Directory Inner;

        internal Directory(Lucene48::Lucene.Net.Store.Directory dInner)
        {
            Inner = dInner;
            isOpen_ForNUnit = true;
        }

        /// <summary>
        /// True from construction until Close()
        /// </summary>
        public Boolean isOpen_ForNUnit { get; private set; }

        /// <summary>
        /// Frees the folder
        /// </summary>
        public void Close()
        {
            Inner.Dispose();
            isOpen_ForNUnit = false;
        }
    }

    /// <summary>
    /// Directory kept in a folder of the file system
    /// </summary>
    public sealed class SimpleFSDirectory : Directory
    {
        private readonly DirectoryInfo diFolder;

        public SimpleFSDirectory(DirectoryInfo diPath) : base(new Lucene48::Lucene.Net.Store.SimpleFSDirectory(diPath))
        {
            diFolder = diPath;
        }

        /// <summary>
        /// The folder
        /// </summary>
        public DirectoryInfo GetDirectory()
        {
            return diFolder;
        }
    }
}
