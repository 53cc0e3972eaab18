// Stand-in for Lucene.Net 2.9 over Lucene.Net 4.8: the members of Lucene.Net.Index that DBIndex calls.
extern alias Lucene48;
using System;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Search;
using L48 = Lucene48::Lucene.Net.Index;

namespace Lucene.Net.Index
{
    /// <summary>
    /// Adds and deletes the documents of an index
    /// </summary>
    public sealed class IndexWriter
    {
        /// <summary>
        /// Longest field that is indexed; Lucene.Net 4.8 has no limit
        /// </summary>
        public sealed class MaxFieldLength
        {
            public static readonly MaxFieldLength UNLIMITED = new MaxFieldLength();
        }

        private readonly L48.IndexWriter iwInner;
        private readonly Lucene.Net.Store.Directory dFolder;

        /// <summary>
        /// Starts a new index when create is true, else opens the existing one or creates one
        /// </summary>
        public IndexWriter(Lucene.Net.Store.Directory d, Analyzer a, Boolean create, MaxFieldLength mfl)
        {
            L48.IndexWriterConfig iwcConfig = new L48.IndexWriterConfig(Lucene.Net.Util.Version.LUCENE_29.Match, a.Inner);
            iwcConfig.OpenMode = create ? L48.OpenMode.CREATE : L48.OpenMode.CREATE_OR_APPEND;
            iwInner = new L48.IndexWriter(d.Inner, iwcConfig);
            dFolder = d;
        }

        /// <summary>
        /// Opens the existing index or creates one
        /// </summary>
        public IndexWriter(Lucene.Net.Store.Directory d, Analyzer a, MaxFieldLength mfl) : this(d, a, false, mfl)
        {
        }

        public Lucene.Net.Store.Directory GetDirectory()
        {
            return dFolder;
        }

        public void AddDocument(Document doc)
        {
            iwInner.AddDocument(doc.ToLucene48());
        }

        public void DeleteDocuments(Query query)
        {
            iwInner.DeleteDocuments(query.Inner);
        }

        /// <summary>
        /// Merges the index to one segment
        /// </summary>
        public void Optimize()
        {
            iwInner.ForceMerge(1);
        }

        public void Commit()
        {
            iwInner.Commit();
        }

        /// <summary>
        /// Documents in the index, committed deletions applied
        /// </summary>
        public Int32 NumDocs()
        {
            return iwInner.NumDocs;
        }

        /// <summary>
        /// Commits and frees the folder
        /// </summary>
        public void Close()
        {
            iwInner.Dispose();
        }
    }

    /// <summary>
    /// Reads the documents of an index, deleted ones included until they are merged away
    /// </summary>
    public sealed class IndexReader
    {
        private readonly L48.IndexReader irInner;

        /// <summary>
        /// Documents not deleted; null when none is deleted
        /// </summary>
        private readonly Lucene48::Lucene.Net.Util.IBits bLive;

        internal IndexReader(L48.IndexReader irReader)
        {
            irInner = irReader;
            bLive = L48.MultiFields.GetLiveDocs(irReader);
        }

        /// <summary>
        /// Documents, deleted ones included; each number below it names one
        /// </summary>
        public Int32 MaxDoc()
        {
            return irInner.MaxDoc;
        }

        public Boolean IsDeleted(Int32 n)
        {
            return bLive != null && !bLive.Get(n);
        }
    }
}
