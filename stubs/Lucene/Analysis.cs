// Stand-in for Lucene.Net 2.9 over Lucene.Net 4.8: the members of Lucene.Net.Analysis and
// Lucene.Net.Analysis.Standard that DBIndex calls.
extern alias Lucene48;
using System.Collections;
using System.IO;
using L48 = Lucene48::Lucene.Net.Analysis;

namespace Lucene.Net.Analysis
{
    /// <summary>
    /// Chain of tokens: Lucene.Net 4.8's tokenizer and the filters over it
    /// </summary>
    public class TokenStream
    {
        internal readonly L48.Tokenizer Source;
        internal readonly L48.TokenStream Stream;

        internal TokenStream(L48.Tokenizer tSource, L48.TokenStream tsStream)
        {
            Source = tSource;
            Stream = tsStream;
        }
    }

    /// <summary>
    /// Folds accented letters to their ASCII form ("não" becomes "nao")
    /// </summary>
    public sealed class ASCIIFoldingFilter : TokenStream
    {
        public ASCIIFoldingFilter(TokenStream tsInput) : base(tsInput.Source, new Lucene48::Lucene.Net.Analysis.Miscellaneous.ASCIIFoldingFilter(tsInput.Stream))
        {
        }
    }

    /// <summary>
    /// Turns a field's text into tokens; the same analyzer serves the index writer and the parsers
    /// </summary>
    public abstract class Analyzer
    {
        private L48.Analyzer aInner;

        /// <summary>
        /// Token chain of a field's text
        /// </summary>
        public abstract TokenStream TokenStream(string fieldName, TextReader reader);

        /// <summary>
        /// Lucene.Net 4.8's analyzer, whose components come from TokenStream, overrides included
        /// </summary>
        internal L48.Analyzer Inner
        {
            get
            {
                if (aInner == null)
                {
                    aInner = L48.Analyzer.NewAnonymous((sFieldName, trReader) =>
                    {
                        TokenStream tsChain = TokenStream(sFieldName, trReader);
                        return new L48.TokenStreamComponents(tsChain.Source, tsChain.Stream);
                    }, L48.Analyzer.PER_FIELD_REUSE_STRATEGY);
                }

                return aInner;
            }
        }
    }
}

namespace Lucene.Net.Analysis.Standard
{
    /// <summary>
    /// StandardTokenizer, StandardFilter, LowerCaseFilter and a StopFilter of the table's keys
    /// </summary>
    public class StandardAnalyzer : Analyzer
    {
        private readonly Lucene48::Lucene.Net.Util.LuceneVersion lvMatch;
        private readonly Lucene48::Lucene.Net.Analysis.Util.CharArraySet setStopWords;

        public StandardAnalyzer(Lucene.Net.Util.Version version, Hashtable stopwords)
        {
            lvMatch = version.Match;
            setStopWords = new Lucene48::Lucene.Net.Analysis.Util.CharArraySet(lvMatch, stopwords.Count, false);

            foreach (object oWord in stopwords.Keys)
            {
                setStopWords.Add(oWord.ToString());
            }
        }

        public override TokenStream TokenStream(string fieldName, TextReader reader)
        {
            L48.Standard.StandardTokenizer tSource = new L48.Standard.StandardTokenizer(lvMatch, reader);
            L48.TokenStream tsStream = new L48.Standard.StandardFilter(lvMatch, tSource);
            tsStream = new L48.Core.LowerCaseFilter(lvMatch, tsStream);
            tsStream = new L48.Core.StopFilter(lvMatch, tsStream, setStopWords);
            return new TokenStream(tSource, tsStream);
        }
    }
}
