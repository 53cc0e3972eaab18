// Stand-in for Lucene.Net 2.9 over Lucene.Net 4.8: the members of Lucene.Net.Documents that DBIndex calls.
extern alias Lucene48;
using System;
using System.Collections.Generic;
using L48 = Lucene48::Lucene.Net.Documents;

namespace Lucene.Net.Documents
{
    /// <summary>
    /// Fields of one row, in the order that they were added or stored
    /// </summary>
    public sealed class Document
    {
        private readonly List<Field> lstFields = new List<Field>();

        public void Add(Field field)
        {
            lstFields.Add(field);
        }

        public IList<Field> GetFields()
        {
            return lstFields;
        }

        /// <summary>
        /// Lucene.Net 4.8's document of these fields
        /// </summary>
        internal L48.Document ToLucene48()
        {
            L48.Document dDocument = new L48.Document();

            foreach (Field field in lstFields)
            {
                field.AddTo(dDocument);
            }

            return dDocument;
        }
    }

    /// <summary>
    /// A named text value, stored and analyzed
    /// </summary>
    public sealed class Field
    {
        /// <summary>
        /// How the value is stored: as it is (YES) or compressed (COMPRESS)
        /// </summary>
        public sealed class Store
        {
            public static readonly Store YES = new Store();
            public static readonly Store COMPRESS = new Store();
        }

        /// <summary>
        /// How the value is indexed: ANALYZED, split into tokens by the analyzer
        /// </summary>
        public sealed class Index
        {
            public static readonly Index ANALYZED = new Index();
        }

        private readonly string sName;
        private readonly string sValue;
        private readonly Boolean bCompressed;
        private readonly Boolean bIndexed = true;
        private Single fBoost = 1;

        public Field(string name, string value, Store store, Index index)
        {
            sName = name;
            sValue = value;
            bCompressed = (store == Store.COMPRESS);
        }

        /// <summary>
        /// A stored field read back from an index
        /// </summary>
        internal Field(string name, string value, Boolean compressed, Boolean indexed) : this(name, value, compressed ? Store.COMPRESS : Store.YES, Index.ANALYZED)
        {
            bIndexed = indexed;
        }

        /// <summary>
        /// Index-time boost of the indexed part
        /// </summary>
        public void SetBoost(Single boost)
        {
            fBoost = boost;
        }

        public Boolean IsStored()
        {
            return true;
        }

        public Boolean IsCompressed()
        {
            return bCompressed;
        }

        public Boolean IsIndexed()
        {
            return bIndexed;
        }

        public string Name()
        {
            return sName;
        }

        public string StringValue()
        {
            return sValue;
        }

        /// <summary>
        /// Adds Lucene.Net 4.8's fields: one stored and analyzed, or a compressed stored value beside
        /// an analyzed one that is not stored
        /// </summary>
        internal void AddTo(L48.Document dDocument)
        {
            if (bCompressed)
            {
                dDocument.Add(new L48.StoredField(sName, L48.CompressionTools.CompressString(sValue)));
            }

            dDocument.Add(new L48.TextField(sName, sValue, bCompressed ? L48.Field.Store.NO : L48.Field.Store.YES) { Boost = fBoost });
        }
    }
}
