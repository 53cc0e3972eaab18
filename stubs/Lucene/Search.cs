// Stand-in for Lucene.Net 2.9 over Lucene.Net 4.8: the members of Lucene.Net.Search that DBIndex calls.
extern alias Lucene48;
using System;
using Lucene.Net.Documents;
using L48 = Lucene48::Lucene.Net.Search;

namespace Lucene.Net.Search
{
    /// <summary>
    /// A parsed query
    /// </summary>
    public sealed class Query
    {
        internal readonly L48.Query Inner;

        internal Query(L48.Query qInner)
        {
            Inner = qInner;
        }
    }

    /// <summary>
    /// Clause of a query over several fields
    /// </summary>
    public sealed class BooleanClause
    {
        /// <summary>
        /// Whether a clause must match (MUST) or may match (SHOULD)
        /// </summary>
        public sealed class Occur
        {
            public static readonly Occur MUST = new Occur(L48.Occur.MUST);
            public static readonly Occur SHOULD = new Occur(L48.Occur.SHOULD);

            internal readonly L48.Occur Inner;

            private Occur(L48.Occur oInner)
            {
                Inner = oInner;
            }
        }
    }

    /// <summary>
    /// Searches an index
    /// </summary>
    public abstract class Searcher
    {
        public abstract Document Doc(Int32 i);

        public abstract void Search(Query query, TopFieldCollector results);

        public abstract void Close();
    }

    /// <summary>
    /// Searches the index of a folder through a reader opened on it
    /// </summary>
    public sealed class IndexSearcher : Searcher
    {
        private readonly Lucene48::Lucene.Net.Index.DirectoryReader drReader;
        private readonly L48.IndexSearcher isInner;
        private readonly Lucene48::Lucene.Net.Index.FieldInfos fiInfos;
        private readonly Lucene.Net.Index.IndexReader irReader;

        public IndexSearcher(Lucene.Net.Store.Directory path, Boolean readOnly)
        {
            drReader = Lucene48::Lucene.Net.Index.DirectoryReader.Open(path.Inner);
            isInner = new L48.IndexSearcher(drReader);
            fiInfos = Lucene48::Lucene.Net.Index.MultiFields.GetMergedFieldInfos(drReader);
            irReader = new Lucene.Net.Index.IndexReader(drReader);
        }

        public Lucene.Net.Index.IndexReader GetIndexReader()
        {
            return irReader;
        }

        /// <summary>
        /// Stored fields of a document, in the order that they were added; a binary value is the
        /// compressed form of a COMPRESS field. A deleted document throws, as in Lucene.Net 2.9.
        /// </summary>
        public override Document Doc(Int32 i)
        {
            if (irReader.IsDeleted(i))
            {
                throw new ArgumentException("attempt to access a deleted document");
            }

            Document dDocument = new Document();

            foreach (Lucene48::Lucene.Net.Index.IIndexableField ifField in isInner.Doc(i).Fields)
            {
                Lucene48::Lucene.Net.Util.BytesRef brBinary = ifField.GetBinaryValue();
                string sValue = (brBinary != null) ? Lucene48::Lucene.Net.Documents.CompressionTools.DecompressString(brBinary) : ifField.GetStringValue();
                dDocument.Add(new Field(ifField.Name, sValue, brBinary != null, fiInfos.FieldInfo(ifField.Name).IsIndexed));
            }

            return dDocument;
        }

        public override void Search(Query query, TopFieldCollector results)
        {
            isInner.Search(query.Inner, results.Inner);
        }

        public override void Close()
        {
            drReader.Dispose();
        }
    }

    /// <summary>
    /// Collects the top hits of a search in a sort's order
    /// </summary>
    public sealed class TopFieldCollector
    {
        internal readonly L48.TopFieldCollector Inner;

        private TopFieldCollector(L48.TopFieldCollector tfcInner)
        {
            Inner = tfcInner;
        }

        /// <summary>
        /// The flags mean what Lucene.Net 4.8's TopFieldCollector.Create flags mean; without doc
        /// scores, each hit's score is NaN
        /// </summary>
        public static TopFieldCollector create(Sort sort, Int32 numHits, Boolean fillFields, Boolean trackDocScores, Boolean trackMaxScore, Boolean docsScoredInOrder)
        {
            return new TopFieldCollector(L48.TopFieldCollector.Create(sort.Inner, numHits, fillFields, trackDocScores, trackMaxScore, docsScoredInOrder));
        }

        /// <summary>
        /// The hits collected, best first
        /// </summary>
        public TopDocs TopDocs()
        {
            return new TopDocs(Array.ConvertAll(Inner.GetTopDocs().ScoreDocs, sdHit => new ScoreDoc(sdHit.Doc, sdHit.Score)));
        }
    }

    /// <summary>
    /// Hits of a search
    /// </summary>
    public sealed class TopDocs
    {
        public ScoreDoc[] scoreDocs;

        internal TopDocs(ScoreDoc[] aScoreDocs)
        {
            scoreDocs = aScoreDocs;
        }
    }

    /// <summary>
    /// One hit: its document number and score
    /// </summary>
    public sealed class ScoreDoc
    {
        public Int32 doc;
        public Single score;

        internal ScoreDoc(Int32 iDoc, Single fScore)
        {
            doc = iDoc;
            score = fScore;
        }
    }

    /// <summary>
    /// Order of a search's hits
    /// </summary>
    public sealed class Sort
    {
        public static readonly Sort INDEXORDER = new Sort(L48.Sort.INDEXORDER);
        public static readonly Sort RELEVANCE = new Sort(L48.Sort.RELEVANCE);

        internal readonly L48.Sort Inner;

        private Sort(L48.Sort sInner)
        {
            Inner = sInner;
        }

        public Sort(SortField[] fields) : this(new L48.Sort(Array.ConvertAll(fields, sfField => sfField.Inner)))
        {
        }
    }

    /// <summary>
    /// Sorts by a field's values, read as the type given
    /// </summary>
    public sealed class SortField
    {
        public const Int32 STRING_VAL = 0;
        public const Int32 INT = 1;
        public const Int32 LONG = 2;
        public const Int32 DOUBLE = 3;

        /// <summary>
        /// Lucene.Net 4.8's sort type of each constant above, by its value
        /// </summary>
        private static readonly L48.SortFieldType[] aTypes = { L48.SortFieldType.STRING_VAL, L48.SortFieldType.INT32, L48.SortFieldType.INT64, L48.SortFieldType.DOUBLE };

        public static readonly SortField FIELD_SCORE = new SortField(L48.SortField.FIELD_SCORE);

        internal readonly L48.SortField Inner;

        private SortField(L48.SortField sfInner)
        {
            Inner = sfInner;
        }

        public SortField(string field, Int32 type, Boolean reverse) : this(new L48.SortField(field, aTypes[type], reverse))
        {
        }
    }
}
