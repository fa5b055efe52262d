/*
 * Wraps a subparam so a property grid can show it: the constructor copies the name, type, ptype,
 * occurrence bounds and parent from the given subparam, keeps the subparam itself, and seeds an
 * index-to-instance map with it at key 0. Attributes hide the internal references, and every shown
 * property except Ocurrences is read-only in the grid. Xsdref and Nspace are not set by the
 * constructor, so they stay null until assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace wsdlIT
{
    // implement the sub parameter as a class so that it behaves properly in the gui
    public class subparamWrapper
    {
        private string name;
        private string type;
        private string xsdref;
        private paramtype ptype;
        private subparam subparameter;
        private string nspace;
        /// <summary>
        /// The occurrence bounds are held as strings and copied as they are, without parsing.
        /// </summary>
        private string minoccurs;
        private string maxoccurs;
        private subparam parentParam;
        /// <summary>
        /// Starts at 1 to match the single instance the constructor puts in the map.
        /// </summary>
        private int ocurrences = 1;

        /// <summary>
        /// Maps an instance index to its subparam. Setting Ocurrences does not add or remove
        /// entries here.
        /// </summary>
        private Dictionary<int, subparam> indexToSubparamInstance;

    	[ReadOnly(true), Description("Name of the Paramter"), Category("Paramter Values")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

        [Category("Paramter Values"), ReadOnly(true), Description("Paramter Type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        [Category("Paramter Values"), ReadOnly(true), Description("location of associated schema")]
        public string Xsdref
        {
            get { return xsdref; }
            set { xsdref = value; }
        }

        /// <summary>
        /// The ReadOnly attribute only affects the grid. The setter here and on the other
        /// properties can still be called from code.
        /// </summary>
        [Browsable(false), ReadOnly(true)]
        public paramtype Ptype
        {
            get { return ptype; }
            set { ptype = value; }
        }

        [Browsable(false)]
        public subparam Subparameter
        {
            get { return subparameter; }
            set { subparameter = value; }
        }

        [Category("Paramter Values"), ReadOnly(true), Description("Associated Name Space for Paramter")]
        public string Nspace
        {
            get { return nspace; }
            set { nspace = value; }
        }

        [Category("Paramter Values"), ReadOnly(true), Description("Minimum number of occurances for this paramter")]
        public string Minoccurs
        {
            get { return minoccurs; }
            set { minoccurs = value; }
        }

        [Category("Paramter Values"), ReadOnly(true), Description("Maximum number of occurances for this paramter")]
        public string Maxoccurs
        {
            get { return maxoccurs; }
            set { maxoccurs = value; }
        }

        [Browsable(false)]
        public subparam ParentParam
        {
            get { return parentParam; }
            set { parentParam = value; }
        }

        /// <summary>
        /// ReadOnly(false) makes this the only visible property the grid lets the user edit.
        /// </summary>
        [Category("Paramter Occurences"), ReadOnly(false), Description("The number if instances that exist of this paramter within the structure")]
        public int Ocurrences
        {
            get { return ocurrences; }
            set { ocurrences = value; }
        }

        [Browsable(false)]
        public Dictionary<int, subparam> IndexToSubparamInstance
        {
            get { return indexToSubparamInstance; }
            set { indexToSubparamInstance = value; }
        }

        public subparamWrapper(subparam sparam)
        {
            name = sparam.Name;
            type = sparam.Type;
            ptype = sparam.Ptype;
            subparameter = sparam;
            minoccurs = sparam.Minoccurs;
            maxoccurs = sparam.Maxoccurs;
            parentParam = sparam.ParentParam;
            ocurrences = 1;

            indexToSubparamInstance = new Dictionary<int, subparam>();
            // Key 0 holds the wrapped subparam itself, so the first instance is the original
            // object rather than a copy.
            IndexToSubparamInstance.Add(0, sparam);
        }
    }
}
