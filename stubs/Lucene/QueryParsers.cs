// Stand-in for Lucene.Net 2.9 over Lucene.Net 4.8: the members of Lucene.Net.QueryParsers that DBIndex calls.
extern alias Lucene48;
using System;
using Lucene.Net.Analysis;
using Lucene.Net.Search;
using L48 = Lucene48::Lucene.Net.QueryParsers.Classic;

namespace Lucene.Net.QueryParsers
{
    /// <summary>
    /// Parses a query over several fields
    /// </summary>
    public sealed class MultiFieldQueryParser
    {
        private readonly L48.MultiFieldQueryParser qpInner;

        public MultiFieldQueryParser(Lucene.Net.Util.Version version, string[] fields, Analyzer analyzer)
        {
            qpInner = new L48.MultiFieldQueryParser(version.Match, fields, analyzer.Inner);
        }

        public Query Parse(string query)
        {
            return new Query(qpInner.Parse(query));
        }

        /// <summary>
        /// Parses each query in its field, joined by its flag
        /// </summary>
        public static Query Parse(Lucene.Net.Util.Version version, string[] queries, string[] fields, BooleanClause.Occur[] flags, Analyzer analyzer)
        {
            Lucene48::Lucene.Net.Search.Occur[] aFlags = Array.ConvertAll(flags, oFlag => oFlag.Inner);
            return new Query(L48.MultiFieldQueryParser.Parse(version.Match, queries, fields, aFlags, analyzer.Inner));
        }
    }
}
