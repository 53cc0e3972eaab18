// Stand-in for Lucene.Net 2.9 over Lucene.Net 4.8: the members of Lucene.Net.Util that DBIndex calls.
extern alias Lucene48;

namespace Lucene.Net.Util
{
    /// <summary>
    /// Version whose behaviour the analyzers and parsers match
    /// </summary>
    public sealed class Version
    {
        /// <summary>
        /// The only version DBIndex asks for; it hands on to Lucene.Net 4.8's own
        /// </summary>
        public static readonly Version LUCENE_29 = new Version();

        /// <summary>
        /// Lucene.Net 4.8's version that does the work
        /// </summary>
        internal readonly Lucene48::Lucene.Net.Util.LuceneVersion Match = Lucene48::Lucene.Net.Util.LuceneVersion.LUCENE_48;

        private Version()
        {
        }
    }
}
