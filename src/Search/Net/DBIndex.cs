using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Search.Net.Fields;
using Search.Net.Util;
using Directory = Lucene.Net.Store.Directory;

namespace Search.Net
{
    /// <summary>
    /// Functions to create or update a Index, based in Procedure or Table
    /// Creates data, based on informed index, returning the status
    /// </summary>
    public class DBIndex
    {
        /// <summary>
        /// Change DATA PROVIDER 
        /// Default: SqlServer
        /// </summary>
        public static ProviderType ProviderConnection = ProviderType.SQLServer;

        /// <summary>
        /// Class localized used to rid of useless words when carry out one index(Stop Words)
        /// </summary>
        private class StandardAnalyzerSearchDBIndex : Lucene.Net.Analysis.Standard.StandardAnalyzer
        {
            public StandardAnalyzerSearchDBIndex(Lucene.Net.Util.Version version, System.Collections.Hashtable stopwords) : base(version, stopwords) { }
            /// <summary>
            /// The base filter chain removes stop words before folding. Accented stop-word entries
            /// are therefore compared in their original accented form.
            /// </summary>
            public override TokenStream TokenStream(string fieldName, System.IO.TextReader reader)
            {
                TokenStream tokenStream = base.TokenStream(fieldName, reader);
                // ASCII folding runs after the standard filters, so accented and unaccented
                // spellings index and match alike. For example, "não" is also reachable as "nao".
                tokenStream = new ASCIIFoldingFilter(tokenStream);
                return tokenStream;
            }
        }

        /// <summary>
        /// Stop words registered
        /// </summary>
        /// <returns></returns>
        private static System.Collections.Hashtable StopWords()
        {
            System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
            LanguageWords _principalLanguage = LanguageWords.Another;

            // Only "pt-br" and "en-us", in any case, select a built-in list. Any other value uses
            // Settings.StopWordsAnotherLanguage.
            switch (Settings.PrincipalLanguageInData.ToLower())
            {
                case "pt-br":             
                        _principalLanguage = LanguageWords.pt_BR;
                    break;
                case "en-us":
                        _principalLanguage = LanguageWords.en_US;
                    break;
            }

            if (_principalLanguage == LanguageWords.pt_BR)
            {
                hashtable.Add("de", "de");
                hashtable.Add("a", "a");
                hashtable.Add("o", "o");
                hashtable.Add("que", "que");
                hashtable.Add("e", "e");
                hashtable.Add("do", "do");
                hashtable.Add("da", "da");
                hashtable.Add("em", "em");
                hashtable.Add("um", "um");
                hashtable.Add("para", "para");
                hashtable.Add("é", "é");
                hashtable.Add("com", "com");
                hashtable.Add("não", "não");
                hashtable.Add("uma", "uma");
                hashtable.Add("os", "os");
                hashtable.Add("no", "no");
                hashtable.Add("se", "se");
                hashtable.Add("na", "na");
                hashtable.Add("por", "por");
                hashtable.Add("mais", "mais");
                hashtable.Add("as", "as");
                hashtable.Add("dos", "dos");
                hashtable.Add("como", "como");
                hashtable.Add("mas", "mas");
                hashtable.Add("foi", "foi");
                hashtable.Add("ao", "ao");
                hashtable.Add("ele", "ele");
                hashtable.Add("das", "das");
                hashtable.Add("tem", "tem");
                hashtable.Add("à", "à");
                hashtable.Add("seu", "seu");
                hashtable.Add("sua", "sua");
                hashtable.Add("ou", "ou");
                hashtable.Add("ser", "ser");
                hashtable.Add("quando", "quando");
                hashtable.Add("muito", "muito");
                hashtable.Add("há", "há");
                hashtable.Add("nos", "nos");
                hashtable.Add("já", "já");
                hashtable.Add("está", "está");
                hashtable.Add("eu", "eu");
                hashtable.Add("também", "também");
                hashtable.Add("só", "só");
                hashtable.Add("pelo", "pelo");
                hashtable.Add("pela", "pela");
                hashtable.Add("até", "até");
                hashtable.Add("isso", "isso");
                hashtable.Add("ela", "ela");
                hashtable.Add("entre", "entre");
                hashtable.Add("era", "era");
                hashtable.Add("depois", "depois");
                hashtable.Add("sem", "sem");
                hashtable.Add("mesmo", "mesmo");
                hashtable.Add("aos", "aos");
                hashtable.Add("ter", "ter");
                hashtable.Add("seus", "seus");
                hashtable.Add("quem", "quem");
                hashtable.Add("nas", "nas");
                hashtable.Add("me", "me");
                hashtable.Add("esse", "esse");
                hashtable.Add("eles", "eles");
                hashtable.Add("estão", "estão");
                hashtable.Add("você", "você");
                hashtable.Add("tinha", "tinha");
                hashtable.Add("foram", "foram");
                hashtable.Add("essa", "essa");
                hashtable.Add("num", "num");
                hashtable.Add("nem", "nem");
                hashtable.Add("suas", "suas");
                hashtable.Add("meu", "meu");
                hashtable.Add("às", "às");
                hashtable.Add("minha", "minha");
                hashtable.Add("têm", "têm");
                hashtable.Add("numa", "numa");
                hashtable.Add("pelos", "pelos");
                hashtable.Add("elas", "elas");
                hashtable.Add("havia", "havia");
                hashtable.Add("seja", "seja");
                hashtable.Add("qual", "qual");
                hashtable.Add("será", "será");
                hashtable.Add("nós", "nós");
                hashtable.Add("tenho", "tenho");
                hashtable.Add("lhe", "lhe");
                hashtable.Add("deles", "deles");
                hashtable.Add("essas", "essas");
                hashtable.Add("esses", "esses");
                hashtable.Add("pelas", "pelas");
                hashtable.Add("este", "este");
                hashtable.Add("fosse", "fosse");
                hashtable.Add("dele", "dele");
                hashtable.Add("tu", "tu");
                hashtable.Add("te", "te");
                hashtable.Add("vocês", "vocês");
                hashtable.Add("vos", "vos");
                hashtable.Add("lhes", "lhes");
                hashtable.Add("meus", "meus");
                hashtable.Add("minhas", "minhas");
                hashtable.Add("teu", "teu");
                hashtable.Add("tua", "tua");
                hashtable.Add("teus", "teus");
                hashtable.Add("tuas", "tuas");
                hashtable.Add("nosso", "nosso");
                hashtable.Add("nossa", "nossa");
                hashtable.Add("nossos", "nossos");
                hashtable.Add("nossas", "nossas");
                hashtable.Add("dela", "dela");
                hashtable.Add("delas", "delas");
                hashtable.Add("esta", "esta");
                hashtable.Add("estes", "estes");
                hashtable.Add("estas", "estas");
                hashtable.Add("aquele", "aquele");
                hashtable.Add("aquela", "aquela");
                hashtable.Add("aqueles", "aqueles");
                hashtable.Add("aquelas", "aquelas");
                hashtable.Add("isto", "isto");
                hashtable.Add("aquilo", "aquilo");
                hashtable.Add("estou", "estou");
                hashtable.Add("estamos", "estamos");
                hashtable.Add("estive", "estive");
                hashtable.Add("esteve", "esteve");
                hashtable.Add("estivemos", "estivemos");
                hashtable.Add("estiveram", "estiveram");
                hashtable.Add("estava", "estava");
                hashtable.Add("estávamos", "estávamos");
                hashtable.Add("estavam", "estavam");
                hashtable.Add("estivera", "estivera");
                hashtable.Add("estivéramo", "estivéramo");
                hashtable.Add("esteja", "esteja");
                hashtable.Add("estejamos", "estejamos");
                hashtable.Add("estejam", "estejam");
                hashtable.Add("estivesse", "estivesse");
                hashtable.Add("estivéssem", "estivéssem");
                hashtable.Add("estivessem", "estivessem");
                hashtable.Add("estiver", "estiver");
                hashtable.Add("estivermos", "estivermos");
                hashtable.Add("estiverem", "estiverem");
                hashtable.Add("hei", "hei");
                hashtable.Add("havemos", "havemos");
                hashtable.Add("hão", "hão");
                hashtable.Add("houve", "houve");
                hashtable.Add("houvemos", "houvemos");
                hashtable.Add("houveram", "houveram");
                hashtable.Add("houvera", "houvera");
                hashtable.Add("houvéramos", "houvéramos");
                hashtable.Add("haja", "haja");
                hashtable.Add("hajamos", "hajamos");
                hashtable.Add("hajam", "hajam");
                hashtable.Add("houvesse", "houvesse");
                hashtable.Add("houvéssemo", "houvéssemo");
                hashtable.Add("houvessem", "houvessem");
                hashtable.Add("houver", "houver");
                hashtable.Add("houvermos", "houvermos");
                hashtable.Add("houverem", "houverem");
                hashtable.Add("houverei", "houverei");
                hashtable.Add("houverá", "houverá");
                hashtable.Add("houveremos", "houveremos");
                hashtable.Add("houverão", "houverão");
                hashtable.Add("houveria", "houveria");
                hashtable.Add("houveríamo", "houveríamo");
                hashtable.Add("houveriam", "houveriam");
                hashtable.Add("sou", "sou");
                hashtable.Add("somos", "somos");
                hashtable.Add("são", "são");
                hashtable.Add("éramos", "éramos");
                hashtable.Add("eram", "eram");
                hashtable.Add("fui", "fui");
                hashtable.Add("fomos", "fomos");
                hashtable.Add("fora", "fora");
                hashtable.Add("fôramos", "fôramos");
                hashtable.Add("sejamos", "sejamos");
                hashtable.Add("sejam", "sejam");
                hashtable.Add("fôssemos", "fôssemos");
                hashtable.Add("fossem", "fossem");
                hashtable.Add("for", "for");
                hashtable.Add("formos", "formos");
                hashtable.Add("forem", "forem");
                hashtable.Add("serei", "serei");
                hashtable.Add("seremos", "seremos");
                hashtable.Add("serão", "serão");
                hashtable.Add("seria", "seria");
                hashtable.Add("seríamos", "seríamos");
                hashtable.Add("seriam", "seriam");
                hashtable.Add("temos", "temos");
                hashtable.Add("tém", "tém");
                hashtable.Add("tínhamos", "tínhamos");
                hashtable.Add("tinham", "tinham");
                hashtable.Add("tive", "tive");
                hashtable.Add("teve", "teve");
                hashtable.Add("tivemos", "tivemos");
                hashtable.Add("tiveram", "tiveram");
                hashtable.Add("tivera", "tivera");
                hashtable.Add("tivéramos", "tivéramos");
                hashtable.Add("tenha", "tenha");
                hashtable.Add("tenhamos", "tenhamos");
                hashtable.Add("tenham", "tenham");
                hashtable.Add("tivesse", "tivesse");
                hashtable.Add("tivéssemos", "tivéssemos");
                hashtable.Add("tivessem", "tivessem");
                hashtable.Add("tiver", "tiver");
                hashtable.Add("tivermos", "tivermos");
                hashtable.Add("tiverem", "tiverem");
                hashtable.Add("terei", "terei");
                hashtable.Add("terá", "terá");
                hashtable.Add("teremos", "teremos");
                hashtable.Add("terão", "terão");
                hashtable.Add("teria", "teria");
                hashtable.Add("teríamos", "teríamos");
                hashtable.Add("teriam", "teriam");
            }

            if (_principalLanguage == LanguageWords.en_US)
            {
                hashtable.Add("a", "a");
                hashtable.Add("about", "about");
                hashtable.Add("above", "above");
                hashtable.Add("after", "after");
                hashtable.Add("again", "again");
                hashtable.Add("against", "against");
                hashtable.Add("all", "all");
                hashtable.Add("am", "am");
                hashtable.Add("an", "an");
                hashtable.Add("and", "and");
                hashtable.Add("any", "any");
                hashtable.Add("are", "are");
                hashtable.Add("aren't", "aren't");
                hashtable.Add("as", "as");
                hashtable.Add("at", "at");
                hashtable.Add("be", "be");
                hashtable.Add("because", "because");
                hashtable.Add("been", "been");
                hashtable.Add("before", "before");
                hashtable.Add("being", "being");
                hashtable.Add("below", "below");
                hashtable.Add("between", "between");
                hashtable.Add("both", "both");
                hashtable.Add("but", "but");
                hashtable.Add("by", "by");
                hashtable.Add("can't", "can't");
                hashtable.Add("cannot", "cannot");
                hashtable.Add("could", "could");
                hashtable.Add("couldn't", "couldn't");
                hashtable.Add("did", "did");
                hashtable.Add("didn't", "didn't");
                hashtable.Add("do", "do");
                hashtable.Add("does", "does");
                hashtable.Add("doesn't", "doesn't");
                hashtable.Add("doing", "doing");
                hashtable.Add("don't", "don't");
                hashtable.Add("down", "down");
                hashtable.Add("during", "during");
                hashtable.Add("each", "each");
                hashtable.Add("few", "few");
                hashtable.Add("for", "for");
                hashtable.Add("from", "from");
                hashtable.Add("further", "further");
                hashtable.Add("had", "had");
                hashtable.Add("hadn't", "hadn't");
                hashtable.Add("has", "has");
                hashtable.Add("hasn't", "hasn't");
                hashtable.Add("have", "have");
                hashtable.Add("haven't", "haven't");
                hashtable.Add("having", "having");
                hashtable.Add("he", "he");
                hashtable.Add("he'd", "he'd");
                hashtable.Add("he'll", "he'll");
                hashtable.Add("he's", "he's");
                hashtable.Add("her", "her");
                hashtable.Add("here", "here");
                hashtable.Add("here's", "here's");
                hashtable.Add("hers", "hers");
                hashtable.Add("herself", "herself");
                hashtable.Add("him", "him");
                hashtable.Add("himself", "himself");
                hashtable.Add("his", "his");
                hashtable.Add("how", "how");
                hashtable.Add("how's", "how's");
                hashtable.Add("i", "i");
                hashtable.Add("i'd", "i'd");
                hashtable.Add("i'll", "i'll");
                hashtable.Add("i'm", "i'm");
                hashtable.Add("i've", "i've");
                hashtable.Add("if", "if");
                hashtable.Add("in", "in");
                hashtable.Add("into", "into");
                hashtable.Add("is", "is");
                hashtable.Add("isn't", "isn't");
                hashtable.Add("it", "it");
                hashtable.Add("it's", "it's");
                hashtable.Add("its", "its");
                hashtable.Add("itself", "itself");
                hashtable.Add("let's", "let's");
                hashtable.Add("me", "me");
                hashtable.Add("more", "more");
                hashtable.Add("most", "most");
                hashtable.Add("mustn't", "mustn't");
                hashtable.Add("my", "my");
                hashtable.Add("myself", "myself");
                hashtable.Add("no", "no");
                hashtable.Add("nor", "nor");
                hashtable.Add("not", "not");
                hashtable.Add("of", "of");
                hashtable.Add("off", "off");
                hashtable.Add("on", "on");
                hashtable.Add("once", "once");
                hashtable.Add("only", "only");
                hashtable.Add("or", "or");
                hashtable.Add("other", "other");
                hashtable.Add("ought", "ought");
                hashtable.Add("our", "our");
                hashtable.Add("ours", "ours");
                hashtable.Add("ourselves", "ourselves");
                hashtable.Add("out", "out");
                hashtable.Add("over", "over");
                hashtable.Add("own", "own");
                hashtable.Add("same", "same");
                hashtable.Add("shan't", "shan't");
                hashtable.Add("she", "she");
                hashtable.Add("she'd", "she'd");
                hashtable.Add("she'll", "she'll");
                hashtable.Add("she's", "she's");
                hashtable.Add("should", "should");
                hashtable.Add("shouldn't", "shouldn't");
                hashtable.Add("so", "so");
                hashtable.Add("some", "some");
                hashtable.Add("such", "such");
                hashtable.Add("than", "than");
                hashtable.Add("that", "that");
                hashtable.Add("that's", "that's");
                hashtable.Add("the", "the");
                hashtable.Add("their", "their");
                hashtable.Add("theirs", "theirs");
                hashtable.Add("them", "them");
                hashtable.Add("themselves", "themselves");
                hashtable.Add("then", "then");
                hashtable.Add("there", "there");
                hashtable.Add("there's", "there's");
                hashtable.Add("these", "these");
                hashtable.Add("they", "they");
                hashtable.Add("they'd", "they'd");
                hashtable.Add("they'll", "they'll");
                hashtable.Add("they're", "they're");
                hashtable.Add("they've", "they've");
                hashtable.Add("this", "this");
                hashtable.Add("those", "those");
                hashtable.Add("through", "through");
                hashtable.Add("to", "to");
                hashtable.Add("too", "too");
                hashtable.Add("under", "under");
                hashtable.Add("until", "until");
                hashtable.Add("up", "up");
                hashtable.Add("very", "very");
                hashtable.Add("was", "was");
                hashtable.Add("wasn't", "wasn't");
                hashtable.Add("we", "we");
                hashtable.Add("we'd", "we'd");
                hashtable.Add("we'll", "we'll");
                hashtable.Add("we're", "we're");
                hashtable.Add("we've", "we've");
                hashtable.Add("were", "were");
                hashtable.Add("weren't", "weren't");
                hashtable.Add("what", "what");
                hashtable.Add("what's", "what's");
                hashtable.Add("when", "when");
                hashtable.Add("when's", "when's");
                hashtable.Add("where", "where");
                hashtable.Add("where's", "where's");
                hashtable.Add("which", "which");
                hashtable.Add("while", "while");
                hashtable.Add("who", "who");
                hashtable.Add("who's", "who's");
                hashtable.Add("whom", "whom");
                hashtable.Add("why", "why");
                hashtable.Add("why's", "why's");
                hashtable.Add("with", "with");
                hashtable.Add("won't", "won't");
                hashtable.Add("would", "would");
                hashtable.Add("wouldn't", "wouldn't");
                hashtable.Add("you", "you");
                hashtable.Add("you'd", "you'd");
                hashtable.Add("you'll", "you'll");
                hashtable.Add("you're", "you're");
                hashtable.Add("you've", "you've");
                hashtable.Add("your", "your");
                hashtable.Add("yours", "yours");
                hashtable.Add("yourself", "yourself");
                hashtable.Add("yourselves", "yourselves");
            }

            if (_principalLanguage == LanguageWords.Another)
            {
                try
                {
                    // Hashtable.Add throws on a duplicate key, so a custom list containing the
                    // same word twice fails the whole analyzer setup.
                    foreach (string _items in Settings.StopWordsAnotherLanguage)
                    {
                        hashtable.Add(_items, _items);
                    }
                }
                catch
                {

                    throw new Exception("List of Stop Words dont repeater any item");
                }
            }


            return hashtable;
        }

        /// <summary>
        /// 1.0.0 - Constructor of the Class DataBase Index
        /// </summary>
        public DBIndex()
        {
        }

        /// <summary>
        /// 1.2.0 - Create Index DB With Minimunm Parameters
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">Connection String to be used</param>
        /// <returns></returns>
        public static Boolean CreateDBIndex(string sProcedureName, string sConnectionString)
        {
            Boolean bReturn = false;
            try
            {
               // A null field list means every column is stored and indexed the same way, and the
               // .fSP file records only names and types.
               bReturn = CreateDBIndex(sProcedureName, sConnectionString,null);
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return bReturn;
        }

        /// <summary>
        /// 1.4.0 - Create Index DB With Minimunm Parameters
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">Connection String to be used</param>
        /// <param name="lstFieldProcedure">Field Procedure List</param>
        /// <returns></returns>
        public static Boolean CreateDBIndex(string sProcedureName, string sConnectionString, List<FieldProcedure> lstFieldProcedure)
        {
            Boolean bReturn = false;
            try
            {
                Directory dDirInd = DefineDirName(sProcedureName);
                bReturn = CreateDBIndex(sProcedureName, sConnectionString, dDirInd, lstFieldProcedure);
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return bReturn;
        }

        /// <summary>
        /// 1.0.0 - Create Index DB With Parameters
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">Connection String to be used</param>
        /// <param name="dDirectory"></param>
        /// <param name="lstFieldProcedure"></param>
        /// <returns></returns>
        private static Boolean CreateDBIndex(string sProcedureName, string sConnectionString, Directory dDirectory, List<FieldProcedure> lstFieldProcedure)
        {
            Boolean bReturn = false;

            if (string.IsNullOrEmpty(sProcedureName))
            {
                throw new Exception("Procedure Name is Required Information");
            }

            if (string.IsNullOrEmpty(sConnectionString))
            {
                throw new Exception("Connection String is Required Information");
            }

            IndexWriter writer = null;

            try
            {
                Analyzer analyzer = new StandardAnalyzerSearchDBIndex(Lucene.Net.Util.Version.LUCENE_29, StopWords());

                // Passing create = true replaces any existing index in the target directory, the
                // one passed in (the live one or _TEMP).
                writer = new IndexWriter(dDirectory, analyzer, true, IndexWriter.MaxFieldLength.UNLIMITED);

                IndexDocs(writer, sProcedureName, sConnectionString, lstFieldProcedure);

                // The index is optimized before it is closed, so each rebuild leaves the index as
                // a single merged segment.
                writer.Optimize();

                bReturn = true;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }

            return bReturn;
        }

        /// <summary>
        /// 1.0.0 - Recreate DataBase Index
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">String de Conexão à Base de Dados</param>
        /// <returns>True when the index was created</returns>
        public static Boolean ReCreateDBIndex(string sProcedureName, string sConnectionString)
        {
           Boolean bReturn = false;
            try
            {
                // A rebuild without the fast swap writes straight over the live index directory.
                bReturn = CreateDBIndex(sProcedureName, sConnectionString, null);
            }
            catch (Exception ex)
            {

                throw ex;
            }

           return bReturn;
        }

        /// <summary>
        /// 1.2.0 - Recreate DataBase Index
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">String de Conexão à Base de Dados</param>
        /// <param name="bFastSwap">Define Flag to Make Index Fast</param>
        /// <returns>True when the index was created</returns>
        public static Boolean ReCreateDBIndex(string sProcedureName, string sConnectionString, Boolean bFastSwap)
        {
            Boolean bReturn = false;
            try
            {
                bReturn = ReCreateDBIndex(sProcedureName, sConnectionString, null, bFastSwap);
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return bReturn;
        }

        /// <summary>
        /// 1.4.0 - Recreate DataBase Index 
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">String de Conexão à Base de Dados</param>
        /// <param name="lstFieldProcedure">Field Procedure List</param>
        /// <returns>True when the index was created</returns>
        public static Boolean ReCreateDBIndex(string sProcedureName, string sConnectionString, List<FieldProcedure> lstFieldProcedure)
        {
            Boolean bReturn = false;
            try
            {
                // The default rebuild writes in place, without the temp directory swap.
                bReturn = ReCreateDBIndex(sProcedureName, sConnectionString, lstFieldProcedure, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return bReturn;
        }

        /// <summary>
        /// 1.4.0 - Recreate DataBase Index
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">String de Conexão à Base de Dados</param>
        /// <param name="lstFieldProcedure">Field Procedure List</param>
        /// <param name="bFastSwap">Define Flag to Make Index Fast</param>
        /// <returns>True when the index was created</returns>
        public static Boolean ReCreateDBIndex(string sProcedureName, string sConnectionString, List<FieldProcedure> lstFieldProcedure, Boolean bFastSwap)
        {
            Boolean bReturn = false;

            if (string.IsNullOrEmpty(sProcedureName))
            {
                throw new Exception("Procedure Name is Required Information");
            }

            if (string.IsNullOrEmpty(sConnectionString))
            {
                throw new Exception("Connection String is Required Information");
            }

            try
            {
                // Define Directory for Index
                Directory dirIdx = DefineDirName(sProcedureName);
                // The temp directory name is derived from the procedure name, so two rebuilds of
                // the same procedure running at once would share it.
                Directory dirTempIdx = DefineDirName(sProcedureName + "_TEMP");

                // Create New Index  
                CreateDBIndex(sProcedureName, sConnectionString, (bFastSwap) ? dirTempIdx : dirIdx, lstFieldProcedure);

                // Rename directory
                if (bFastSwap)
                {
                    // Close Stream
                    if (dirIdx.isOpen_ForNUnit)
                        dirIdx.Close();

                    // Delete LastIndex
                    System.IO.Directory.Delete(Path.Combine(Settings.DirectoryStoredIndex, sProcedureName), true);

                    // Move to 'Idx'
                    System.IO.Directory.Move(Path.Combine(Settings.DirectoryStoredIndex, sProcedureName + "_TEMP"), Path.Combine(Settings.DirectoryStoredIndex, sProcedureName));
                }

                bReturn = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return bReturn;
        }

        /// <summary>
        /// 1.0.0 - Update Records in Index, based on find's parameters
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">Connection String to be used</param>
        /// <param name="lstFieldFind">Fields to Find in Index</param>
        /// <param name="eMoviment">Define Moviment to Update</param>
        /// <returns>Returns the total quantity of registers upgraded</returns>
        public static Int32 UpdateRecordsInIndex(string sProcedureName, string sConnectionString, List<FieldFind> lstFieldFind, Moviment eMoviment)
        {
            Int32 iCount = 0;

            IndexWriter writer = null;

            if (string.IsNullOrEmpty(sProcedureName))
            {
                throw new Exception("Procedure Name is Required Information");
            }

            if (string.IsNullOrEmpty(sConnectionString))
            {
                throw new Exception("Connection String is Required Information");
            }

            // Only the first entry is validated. A null list throws before the try block is
            // reached.
            if ((lstFieldFind.Count == 0) || (string.IsNullOrEmpty(lstFieldFind[0].FieldName)) || (string.IsNullOrEmpty(Convert.ToString(lstFieldFind[0].Value))))
            {
                throw new Exception("Fields of Update is Required ");
            }

            try
            {

                Directory dirInd = DefineDirName(sProcedureName);

                // create an analyzer to process the text 
                Analyzer analyzer = new StandardAnalyzerSearchDBIndex(Lucene.Net.Util.Version.LUCENE_29, StopWords());

                // create an index writer 
                writer = new IndexWriter(dirInd, analyzer, IndexWriter.MaxFieldLength.UNLIMITED);
                // The count taken before the change is compared with the count after the commit:
                // an insert or a delete answers the absolute net change in document count, and an
                // update the rows that it wrote again.
                iCount = writer.NumDocs();

                //Update DOC
                Int32 iRowsWritten = UpdateDoc(writer, sProcedureName, sConnectionString, lstFieldFind, eMoviment);

                // write the changes to disk
                writer.Commit();

                // difference of documents
                iCount -= writer.NumDocs();

                if (iCount < 0)
                {
                    iCount *= -1;
                }

                if (eMoviment == Moviment.Update)
                {
                    iCount = iRowsWritten;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }

            return iCount;
        }

        /// <summary>
        /// 1.0.0 - Update Records of Index
        /// </summary>
        /// <param name="writer">Index Statement to Execute</param>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">Connection String to be used</param>
        /// <param name="lstFieldFind">List of Fields to Find of Index</param>
        /// <param name="eMoviment">Define Moviment to Update</param>
        /// <returns>Rows written to the index</returns>
        private static Int32 UpdateDoc(IndexWriter writer, string sProcedureName, string sConnectionString, List<FieldFind> lstFieldFind, Moviment eMoviment) 
        {
            try
            {
                string[] fieldsToSearch = new string[lstFieldFind.Count];
                string[] termosToSearch = new string[lstFieldFind.Count];
                BooleanClause.Occur[] occurs = new BooleanClause.Occur[lstFieldFind.Count];
                Int32 index = 0;
                Int32 iRowsWritten = 0;

                foreach (FieldFind fi in lstFieldFind)
                {
                    fieldsToSearch[index] = fi.FieldName.Trim();
                    termosToSearch[index] = Convert.ToString(fi.Value).Trim();
                    occurs[index] = BooleanClause.Occur.MUST;
                    index++;
                }

                //If Select moviment create a Search Condition
                Query query = MultiFieldQueryParser.Parse(Lucene.Net.Util.Version.LUCENE_29, termosToSearch, fieldsToSearch, occurs, new StandardAnalyzerSearchDBIndex(Lucene.Net.Util.Version.LUCENE_29, StopWords()));

                // A delete removes every document matching all the given field values and does not
                // contact the database.
                if (eMoviment == Moviment.Delete)
                {
                    writer.DeleteDocuments(query);
                    return iRowsWritten;
                }

                if (ProviderConnection == ProviderType.SQLServer)
                {
                    using( SqlConnection con = new SqlConnection(sConnectionString))
                    {
                        con.Open();

                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = con;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandText = sProcedureName;
                        foreach (FieldFind fi in lstFieldFind)
                        {
                            // Each find field is passed as a stored-procedure parameter named "@"
                            // plus the field name. The procedure must therefore accept exactly
                            // these parameter names.
                            cmd.Parameters.Add(new SqlParameter() {ParameterName = "@" + fi.FieldName,Value = fi.Value});
                        }

                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            // For an update, the matching documents are deleted once, before the
                            // returned rows are added, so every returned row stays.
                            if (eMoviment == Moviment.Update)
                                writer.DeleteDocuments(query);

		                    while (dr.Read()) 
		                    {
			                    // The field settings are reloaded from the .fSP file for every
			                    // row. When that file is missing, the list is null and every
			                    // column is stored plainly with no boost.
			                    writer.AddDocument(IndexDocument(dr, LoadInfoFields(sProcedureName)));
			                    iRowsWritten++;
		                    }
                        }
                    }
                }

                return iRowsWritten;
	        }
	        catch (Exception ex)
	        {
	            throw ex;
	        }
        }

        /// <summary>
        /// 1.0.0 - Find Values of Fields into Index, return a Datatable with result
        /// </summary>
        /// <param name="lstFieldFind">List of Fields to Find of Index</param>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="bOperatorAND">Define Operator SHOULD or MUST</param>
        /// <returns>Data Table</returns>
        public static DataTable FindInFields(List<FieldFind> lstFieldFind, string sProcedureName, Boolean bOperatorAND)
        {
            DataTable dtReturn = null;

            if (string.IsNullOrEmpty(sProcedureName))
            {
                throw new Exception("Procedure Name is Required Information");
            }

            // Only the first entry is checked for a name and a value. lstFieldFind must not be
            // null.
            if ((lstFieldFind.Count == 0) || (string.IsNullOrEmpty(lstFieldFind[0].FieldName)) || (string.IsNullOrEmpty(Convert.ToString(lstFieldFind[0].Value))))
            {
                throw new Exception("Fields for Find is Required");
            }

            Searcher searcher = null;

            try
            { 
                Directory directory = DefineDirName(sProcedureName);

                searcher = new IndexSearcher(directory, true);

                string[] fieldsToSearch = new string[lstFieldFind.Count];
                string[] termosToSearch = new string[lstFieldFind.Count];
                BooleanClause.Occur[] occurs = new BooleanClause.Occur[lstFieldFind.Count];
                Int32 index = 0;

                foreach (FieldFind fi in lstFieldFind)
                {
                    fieldsToSearch[index] = fi.FieldName.Trim();
                    termosToSearch[index] = Convert.ToString(fi.Value).Trim();
                    // bOperatorAND = true requires every field to match; false lets any one field
                    // match.
                    occurs[index] = (bOperatorAND) ? BooleanClause.Occur.MUST : BooleanClause.Occur.SHOULD;
                    index++;
                }

                Query query = MultiFieldQueryParser.Parse(Lucene.Net.Util.Version.LUCENE_29, termosToSearch, fieldsToSearch, occurs, new StandardAnalyzerSearchDBIndex(Lucene.Net.Util.Version.LUCENE_29, StopWords()));
                // Results come back in index order rather than by relevance, capped at
                // Settings.MaxRecordsInResults.
                TopFieldCollector collector = TopFieldCollector.create(Sort.INDEXORDER, Settings.MaxRecordsInResults, true, false, false, false);

                searcher.Search(query, collector);
                TopDocs results = collector.TopDocs();
                ScoreDoc[] hits = results.scoreDocs;

                for (Int32 iHit = 0; iHit < hits.Length; iHit++)
                {
                    Document d = searcher.Doc(hits[iHit].doc);

                    if (dtReturn == null)
                    {
                        dtReturn = CreateDataTableFromDoc(sProcedureName, d, LoadInfoFields(sProcedureName));
                    }

                    DataRow dRow = dtReturn.NewRow();

                    if (!Single.IsNaN(hits[iHit].score))
                    {
                        dRow["SearchNetDBIndex_Score"] = hits[iHit].score;
                    }

                    foreach (Field fi in d.GetFields())
                    {
                        // The GetColumnError check is read as a guard on a column name. Fields
                        // stored compressed are the ones marked NotOutPut, and no column was
                        // created for them, so they are skipped. Empty stored values, such as a
                        // null number, are skipped too, so their cells stay DBNull.
                        if (fi.IsStored() && !fi.IsCompressed() && string.IsNullOrEmpty(dRow.GetColumnError(fi.Name())) && !string.IsNullOrEmpty(fi.StringValue()))
                        {
                            dRow[fi.Name()] = fi.StringValue();
                        }
                    }

                    dtReturn.Rows.Add(dRow);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (searcher != null)
                    searcher.Close();
            }

            return dtReturn;
        }

        /// <summary>
        /// 1.0.0 - Search
        /// </summary>
        /// <param name="sTerm">Search Expression(s)</param>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="iNumberRecords">out:Number of Results of Search</param>
        /// <returns>Data Table with Result of Search</returns>
        public static DataTable Search(string sTerm, string sProcedureName, out Int32 iNumberRecords)
        {
            try
            {
                return Search(sTerm, sProcedureName, 0, -1, 1.0F, null, false, out iNumberRecords);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 1.0.0 - Search
        /// </summary>
        /// <param name="sTerm">Search Expression(s)</param>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="fApproximation">Approximation, the minor is the value, approxiatination between words is more perfect</param>
        /// <param name="iNumberRecords">out:Number of Results of Search</param>
        /// <returns>Data Table with Result of Search</returns>
        public static DataTable Search(string sTerm, string sProcedureName, Single fApproximation, out Int32 iNumberRecords)
        {
            try
            {
                return Search(sTerm, sProcedureName, 0, -1, fApproximation, null, false, out iNumberRecords);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 1.0.0 - Search
        /// </summary>
        /// <param name="sTerm">Search Expression(s)</param>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="fApproximation">Approximation, the minor is the value, approxiatination between words is more perfect</param>
        /// <param name="iNumberRecords">out:Number of Results of Search</param>
        /// <param name="sOrderField">Field name where result be order</param>
        /// <returns>Data Table with Result of Search</returns>
        public static DataTable Search(string sTerm, string sProcedureName, Single fApproximation, string sOrderField, Boolean bReverse, out Int32 iNumberRecords)
        {
            try
            {
            return Search(sTerm, sProcedureName, 0, -1, fApproximation, sOrderField, bReverse, out iNumberRecords);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 1.2.0 - Search
        /// </summary>
        /// <param name="sTerm">Search Expression(s)</param>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="iPageIndex">Current Index of Page</param>
        /// <param name="iPageSize">Size of Page</param>
        /// <param name="fApproximation">Approximation, the minor is the value, approxiatination between words is more perfect</param>
        /// <param name="sOrderField">Field name where result be order</param>
        /// <param name="iNumberRecords">out:Number of Results of Search</param>
        /// <returns>Data Table with Result of Search</returns>
        public static DataTable Search(string sTerm, string sProcedureName, Int32 iPageIndex, Int32 iPageSize, Single fApproximation, string sOrderField, Boolean bReverse, out Int32 iNumberRecords)
        {
            if (string.IsNullOrEmpty(sProcedureName))
            {
                throw new Exception("Procedure Name is Required Information");
            }

            if (string.IsNullOrEmpty(sTerm))
            {
                throw new Exception("Term(s) for Search is Required Information");
            }

            string sTermSearch = sTerm.Trim();

            DataTable dtReturn = null;
            Searcher searcher = null;

            try
            {
                // A page size of -1 means "use the configured maximum". This is what the overloads
                // without paging pass in, together with page index 0.
                if (iPageSize == -1)
                {
                    iPageSize = Settings.MaxRecordsInResults;
                }

                Directory directory = DefineDirName(sProcedureName);
                List<FieldProcedure> lstFields = LoadInfoFields(sProcedureName);

                searcher = new IndexSearcher(directory, true);

                // The first document not deleted serves as a template for the searchable field
                // names, so the query targets the columns of that row. An index with no such
                // document gives an empty template, and the search finds nothing.
                IndexReader reader = ((IndexSearcher)searcher).GetIndexReader();
                Int32 iFirstDoc = 0;
                while (iFirstDoc < reader.MaxDoc() && reader.IsDeleted(iFirstDoc))
                {
                    iFirstDoc++;
                }

                Document dTemplate = (iFirstDoc < reader.MaxDoc()) ? searcher.Doc(iFirstDoc) : new Document();

                // The array is sized for all fields, but only indexed fields fill it. Any
                // remaining slots stay null at the end of the array.
                string[] aFields = new string[dTemplate.GetFields().Count];

                Int32 iIndex = 0;
                foreach (Field fi in dTemplate.GetFields())
                {
                    if (fi.IsIndexed())
                    {
                        aFields[iIndex] = fi.Name();
                        iIndex++;
                    }
                }


                MultiFieldQueryParser parser = new MultiFieldQueryParser(Lucene.Net.Util.Version.LUCENE_29, aFields, new StandardAnalyzerSearchDBIndex(Lucene.Net.Util.Version.LUCENE_29, StopWords()));

                if (fApproximation < 1) // Aproximation
                {
                    // An approximation below 1 wraps the whole expression in quotes and appends
                    // "~value". Replace turns a decimal comma into a dot so the value parses the
                    // same under any culture; for example, 0,5 becomes ~0.5. The parser takes a
                    // phrase's slop as whole words, so the words must stand side by side.
                    sTermSearch = '"' + sTermSearch + '"' + "~" + fApproximation.ToString().Replace(",", ".");
                }

                // A quoted phrase gets no boosts.
                Int32 iIndexOf = (fApproximation < 1) ? -1 : sTermSearch.IndexOf(' ');
                // Each space-separated term gets a boost that halves from left to right, starting
                // at twice the word count. For example, "red car fast" has 3 words, so "red" gets
                // ^6 and "car" gets ^3. The last word never gets one, because it has no space
                // after it.
                Single fMaxWeight = sTermSearch.Split(' ').Length * 2;
                while (iIndexOf > 0)
                {
                    sTermSearch = sTermSearch.Substring(0, iIndexOf) + "^" + fMaxWeight.ToString() + sTermSearch.Substring(iIndexOf);
                    fMaxWeight /= 2;
                    // The next word break is the space after the one just boosted.
                    iIndexOf = sTermSearch.IndexOf(' ', sTermSearch.IndexOf(' ', iIndexOf) + 1);
                }

                Query query = parser.Parse(sTermSearch);

                Sort sOrder = Sort.RELEVANCE;

                if (!string.IsNullOrEmpty(sOrderField))
                {
                    // The field is matched case-insensitively here, while the SortField uses
                    // sOrderField exactly as the caller passed it.
                    FieldProcedure fi = lstFields.Find(obj => obj.FieldName.ToLower() == sOrderField.ToLower());

                    // Ties under the chosen field are broken by score. An order field missing from
                    // the .fSP list falls back to string ordering through
                    // DefineTypeFieldOrdem(null).
                    sOrder = new Sort(new SortField[] { new SortField(sOrderField, DefineTypeFieldOrdem(fi), bReverse), SortField.FIELD_SCORE });
                }

                // Without a registered version the collector keeps up to 1000000 hits regardless
                // of page size; with one it keeps only iPageSize hits. In that case only the first
                // page can hold rows, because hits beyond iPageSize are never collected and a page
                // starting at iPageIndex * iPageSize past that count comes back empty.
                TopFieldCollector collector = TopFieldCollector.create(sOrder, (!bRegistered) ? 1000000 : iPageSize, true, true, false, true);

                searcher.Search(query, collector);
                TopDocs results = collector.TopDocs();
                ScoreDoc[] hits = results.scoreDocs;

                // If nothing matched and the caller typed no wildcard, the query is retried with a
                // trailing "*" on every word. The same collector is reused, and it holds no hits
                // from the first pass because that pass found none.
                if (hits.Length == 0 && sTerm.IndexOf("*") == -1)
                {
                    // Each of the caller's own words gets a "*" after it, without the boosts or
                    // quotes added above. For example, "blu boa" becomes "blu* boa*".
                    query = parser.Parse(sTerm.Trim().Replace(" ", "* ") + "*");
                    searcher.Search(query, collector);
                    results = collector.TopDocs();
                    hits = results.scoreDocs;
                }
       
                // The total reported is the number of collected hits, capped by the collector
                // size, not the full match count in the index.
                iNumberRecords = hits.Length;

                // This loop bounds the page window. For example, page index 2 with page size 10
                // reads hits 20 through 29, stopping early if there are fewer hits.
                for (Int32 iHit = iPageIndex * iPageSize; iHit < hits.Length && iHit < (iPageIndex + 1) * iPageSize; iHit++)
                {
                    Document d = searcher.Doc(hits[iHit].doc);

                    if (dtReturn == null)
                    {
                        dtReturn = CreateDataTableFromDoc(sProcedureName, d, lstFields);
                    }

                    DataRow dRow = dtReturn.NewRow();

                    if (!Single.IsNaN(hits[iHit].score))
                    {
                        dRow["SearchNetDBIndex_Score"] = hits[iHit].score;
                    }

                    foreach (Field fi in d.GetFields())
                    {
                        // As in FindInFields, empty stored values are skipped, so their cells
                        // stay DBNull.
                        if (fi.IsStored() && !fi.IsCompressed() && string.IsNullOrEmpty(dRow.GetColumnError(fi.Name())) && !string.IsNullOrEmpty(fi.StringValue()))
                        {
                            dRow[fi.Name()] = fi.StringValue();
                        }
                    }

                    dtReturn.Rows.Add(dRow);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (searcher != null)
                    searcher.Close();
            }

            return dtReturn;
        }

        /// <summary>
        /// 1.4.0 - Define Type Ordem of Field to Search Order
        /// </summary>
        /// <param name="fi">Field to Define</param>
        /// <returns></returns>
        private static Int32 DefineTypeFieldOrdem(FieldProcedure fi)
        {
            if (fi == null)
            {
                return Lucene.Net.Search.SortField.STRING_VAL;
            }
            else
            {
                // Only the CLR type names listed below map to numeric sort types. Any other type,
                // and a null tType, sorts as a string. Decimals sort as DOUBLE.
                switch (Convert.ToString(fi.tType))
                {
                    case "System.String":
                        return Lucene.Net.Search.SortField.STRING_VAL;

                    case "System.Int":
                        return Lucene.Net.Search.SortField.INT;

                    case "System.Int16":
                        return Lucene.Net.Search.SortField.INT;

                    case "System.Int32":
                        return Lucene.Net.Search.SortField.INT;

                    case "System.Int64":
                        return Lucene.Net.Search.SortField.LONG;

                    case "System.Decimal":
                        return Lucene.Net.Search.SortField.DOUBLE;

                    case "System.Boolean":
                        return Lucene.Net.Search.SortField.STRING_VAL;

                    default:
                        return Lucene.Net.Search.SortField.STRING_VAL;
                }
            }
        }

        /// <summary>
        /// 1.0.0 - Create Data Table to Search's return, using the Document with Columns
        /// </summary>
        /// <param name="dDoc">Collection of Columns</param>
        /// <returns>Data Table</returns>
        private static DataTable CreateDataTableFromDoc(string sProcedureName, Document dDoc, List<FieldProcedure> lstFields)
        {
            DataTable dtReturn = new DataTable();

            try
            {
                DataColumn dcColumn = null;

                //Create Column Score of Search
                string sScore = "SearchNetDBIndex_Score";
                dcColumn = new DataColumn(sScore);
                // The score column always comes first in the table and is typed decimal. The float
                // score from the search is converted into it.
                dcColumn.DataType = Type.GetType("System.Decimal");
                dtReturn.Columns.Add(dcColumn);

                foreach (Field fi in dDoc.GetFields())
                {
                    dcColumn = new DataColumn(fi.Name());
                    Boolean bCreateColumn = true;

                    if (lstFields != null)
                    {
                        FieldProcedure fp = lstFields.Find(obj => obj.FieldName == fi.Name());

                        if (fp != null)
                        {
                            dcColumn.DataType = fp.tType;
                            // NotOutPut = true means the field is indexed but gets no output
                            // column.
                            bCreateColumn = !fp.NotOutPut;  // reverse Flag, user set true to hide field
                        }
                    }

                    if (bCreateColumn)
                    { 
                        dtReturn.Columns.Add(dcColumn);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtReturn;
        }

        /// <summary>
        /// 1.4.0 - Load Information of Field smanagment's into Index
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <returns></returns>
        private static List<FieldProcedure> LoadInfoFields(string sProcedureName)
        {
            List<FieldProcedure> lstFields = null;
            FieldProcedure fi = null;

            // When no .fSP file exists, this returns null, and callers treat that as "no field
            // settings".
            if (File.Exists(Path.Combine(Settings.DirectoryStoredIndex, sProcedureName, sProcedureName + ".fSP")))
            {
                try
                {
                    StreamReader file = System.IO.File.OpenText(Path.Combine(Settings.DirectoryStoredIndex, sProcedureName, sProcedureName + ".fSP"));
                    
                    if (file !=null)
                    {
                        lstFields = new List<FieldProcedure>();

                        while (!file.EndOfStream)
                        {
                            fi = new FieldProcedure();
                            
                            string[] lineSplitted = file.ReadLine().Split( '|');
                            
                            fi.FieldName = lineSplitted[0];
                            // Type.GetType returns null for a type name it cannot resolve. A null
                            // tType then sorts as a string, and the column gets no data type.
                            fi.tType = Type.GetType(lineSplitted[1]);
                            
                            // Lines with only a name and a type keep the FieldProcedure defaults.
                            // A line with exactly three parts would fail when it reads index 3.
                            if (lineSplitted.Length > 2)
                            {
                                fi.NotOutPut = Convert.ToBoolean(lineSplitted[2]);
                                fi.Weight = Convert.ToInt64(lineSplitted[3]);
                            }

                            lstFields.Add(fi);
                        }
                    }

                    file.Close();
                    file.Dispose();
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

            return lstFields;
        }

        /// <summary>
        /// 1.4.0 - Create Information Txt, used to Control Fields
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="drRow"></param>
        /// <param name="lstFields"></param>
        /// <param name="dDirectory">Folder of the index being built</param>
        private static void CreateInfoFields(string sProcedureName, SqlDataReader drRow, List<FieldProcedure> lstFields, Directory dDirectory)
        {
            try
            {
                StreamWriter file = System.IO.File.CreateText(Path.Combine(((SimpleFSDirectory)dDirectory).GetDirectory().FullName, sProcedureName + ".fSP"));
                FieldProcedure fi = null;

                for (Int32 i = 0; i < drRow.FieldCount; i++)
                {

                    fi = null;
                    if (lstFields != null && lstFields.Count > 0)
                    {
                        fi = lstFields.Find(obj => obj.FieldName == drRow.GetName(i));
                    }
                    
                    // Each line has the form name|type, or name|type|NotOutPut|Weight when the
                    // caller supplied settings for that column. For example, a line might read
                    // "Title|System.String|False|3".
                    file.WriteLine(drRow.GetName(i) + "|" + drRow.GetFieldType(i).ToString() + ((fi != null) ?  "|" + fi.NotOutPut.ToString() + "|" + fi.Weight.ToString() : ""));
                }

                file.Close();
                file.Dispose();
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
        }

        /// <summary>
        /// 1.0.0 - Create Writer of Index
        /// </summary>
        /// <param name="writer">Writer</param>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <param name="sConnectionString">Connection String to DB</param>
        private static void IndexDocs(IndexWriter writer, string sProcedureName, string sConnectionString, List<FieldProcedure> lstFields)
        {
            try
            {
                if (ProviderConnection == ProviderType.SQLServer)
                {
                    using (SqlConnection connection = new SqlConnection(sConnectionString))
                    {
                        connection.Open();

                        // create a command 
                        SqlCommand command = new SqlCommand();
                        command.Connection = connection;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = sProcedureName;

                        using (SqlDataReader drRow = command.ExecuteReader())
                        {
                            // The .fSP field file is written before any rows are read, from the
                            // reader's schema, into the folder the index is built in, so that
                            // it moves with an index built into _TEMP.
                            CreateInfoFields(sProcedureName, drRow, lstFields, writer.GetDirectory());

                            while (drRow.Read())
                            {
                                writer.AddDocument(IndexDocument(drRow, lstFields));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 1.0.0 - Creata a document with columns of table or results of procedure
        /// </summary>
        /// <param name="drRow">Data of row to Index</param>
        /// <returns>Document with all Fields and Columns, with wich be contructed the Index</returns>
        private static Document IndexDocument(IDataReader drRow) 
        {
            try
            {
            return IndexDocument(drRow, null);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 1.2.0 - Creata a document with columns of table or results of procedure
        /// </summary>
        /// <param name="drRow"></param>
        /// <param name="lstFields"></param>
        /// <returns></returns>
        private static Document IndexDocument(IDataReader drRow, List<FieldProcedure> lstFields) 
        {
            Document document = new Document();
            Field field = null;
            FieldProcedure fi = null;

            try
            {
                for (Int32 i = 0; i < drRow.FieldCount; i++)
                {
                    if (lstFields != null)
                    {
                        fi = lstFields.Find(obj => obj.FieldName == drRow.GetName(i));
                    }

                    // fi is set again on every column: Find answers null for a column with no
                    // entry in the list, which is then stored and analyzed plainly.
                    if (fi == null)
                    {
                        // Every column value is converted to a string and analyzed. Numeric and
                        // date columns are indexed as text.
                        field = new Field(drRow.GetName(i), System.Convert.ToString(drRow[i]), Field.Store.YES, Field.Index.ANALYZED);
                    }
                    else
                    {
                        // Fields marked NotOutPut are still analyzed and searchable. They are
                        // stored compressed so that the result builders can tell them apart and
                        // leave them out of the output.
                        field = new Field(drRow.GetName(i), System.Convert.ToString(drRow[i]), ((fi.NotOutPut) ? Field.Store.COMPRESS : Field.Store.YES), Field.Index.ANALYZED);

                        // Only weights above 1 boost a field; 0, 1 and negative weights leave the
                        // default boost.
                        if (fi.Weight > 1)
                        {
                            field.SetBoost(fi.Weight);
                        }
                    }
                    
                    document.Add(field);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return document; 
        }

        /// <summary>
        /// 1.0.0 - Define directory for index
        /// </summary>
        /// <param name="sProcedureName">Procedure Name to wich be generated an Index</param>
        /// <returns>Object's Directory</returns>
        private static Directory DefineDirName(string sProcedureName)
        {
            // Each procedure gets its own index folder under Settings.DirectoryStoredIndex, named
            // after the procedure.
            return new SimpleFSDirectory(new DirectoryInfo(Path.Combine(Settings.DirectoryStoredIndex, sProcedureName)));
        }

        /// <summary>
        /// 1.6.0 - Principal Languade in Datas to Create Index
        /// </summary>
        private enum LanguageWords
        {
            //Portuguese - Brasil Stop Words
            pt_BR,

            //English - USA Stop Words
            en_US,

            // Another Language
            Another
        }

        /// <summary>
        /// This is read once, when the class is first used. Later changes to
        /// Settings.RegisteredVersion have no effect in the running process.
        /// </summary>
        private static Boolean bRegistered = Settings.RegisteredVersion;

    }
}
