/*
 * Holds the Plate list read from a ModelCollection XML document, plus two version numbers, and
 * finds plates by Model text or by ID. Each lookup walks the list from index 0 and returns the
 * first match, so list order decides which of duplicate entries wins.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.VisualBasic.CompilerServices;

namespace LorlaFen.LorlaFen
{
    /// <summary>
    /// MajorVer and MinorVer are read as int children of the ModelCollection root; nothing here
    /// checks their values.
    /// </summary>
    [XmlRoot("ModelCollection")]
    public class PlatesCollection
    {
        #region private members
        private List<Plate> m_plateArrayList;
        private int _majorVer;
        private int _minorVer;
        #endregion

        public PlatesCollection()
        {
            // Starting with an empty list lets lookups run before any load; they then return 0 or
            // null.
            m_plateArrayList = new List<Plate>();
        }

        [XmlElement(ElementName = "MajorVer", Type = typeof(int))]
        public int MajorVer
        {
            get { return _majorVer; }
            set { _majorVer = value; }
        }

        [XmlElement(ElementName = "MinorVer", Type = typeof(int))]
        public int MinorVer
        {
            get { return _minorVer; }
            set { _minorVer = value; }
        }

        #region CollectionProperties
        /// <summary>
        /// The list appears in the XML as an EvroNixs element with one EvroNix child per plate;
        /// replacing the list through the setter replaces every lookup below.
        /// </summary>
        [XmlArray("EvroNixs")]
        [XmlArrayItem("EvroNix", typeof(Plate))]
        public List<Plate> PlateArrayList
        {
            get { return this.m_plateArrayList; }
            set { this.m_plateArrayList = value; }
        }
        #endregion

        /// <summary>
        /// IndexerName exposes this indexer as ModelID to other .NET languages while C# callers
        /// write collection[name]. It returns 0 when no Model matches.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ModelID")]
        public int this[string modelName]
        {
            get
            {
                int lastIndex = this.m_plateArrayList.Count - 1;
                for (int i = 0; i <= lastIndex; i++)
                {
                    if (Operators.CompareString(modelName, this.m_plateArrayList[i].Model, false) == 0)
                    {
                        return this.m_plateArrayList[i].ID;
                    }
                }
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the listed Plate itself, so edits through it change the collection's entry; an
        /// empty list gives lastIndex -1, the loop never runs and null comes back.
        /// </summary>
        public Plate get_Plate(string modelName)
        {
            int lastIndex = this.m_plateArrayList.Count - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                if (Operators.CompareString(modelName, this.m_plateArrayList[i].Model, false) == 0)
                {
                    return this.m_plateArrayList[i];
                }
            }
            return null;
        }

        public void set_Plate(string modelName, Plate value)
        {
        }

        /// <summary>
        /// Matches on ID alone; with two plates of ID 7, the one at the lower index is returned.
        /// </summary>
        public Plate get_Plate(int modelID)
        {
            int lastIndex = this.m_plateArrayList.Count - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                if (modelID == this.m_plateArrayList[i].ID)
                {
                    return this.m_plateArrayList[i];
                }
            }
            return null;
        }

        public void set_Plate(int modelID, Plate value)
        {
        }
    }
}
