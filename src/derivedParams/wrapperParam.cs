using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace wsdlIT.derivedParams
{
    /// <summary>
    /// Holds instances of one repeated parameter, keyed by index.
    /// </summary>
    [Serializable]
    public class wrapperParam : subparam
    {
        private subparam subparameter; // to use the data structure and exchange within the wrapper
        private Dictionary<int, subparam> indexToSubparamInstance;
        private List<subparam> paramList;

        [Browsable(false)]
        public subparam Subparameter
        {
            get { return subparameter; }
            set { subparameter = value; }
        }

        /// <summary>
        /// Setting Ocurrences does not add or remove dictionary entries.
        /// </summary>
        private int ocurrences = 1;
        [Category("Paramter Occurences")]
        [ReadOnly(false)]
        [Description("The number if instances that exist of this paramter within the structure")]
        public int Ocurrences
        {
            get { return ocurrences; }
            set { ocurrences = value; }
        }

        // list for deep cloning this stuff
        [Browsable(false)]
        public Dictionary<int, subparam> IndexToSubparamInstance
        {
            get { return indexToSubparamInstance; }
            set { indexToSubparamInstance = value; }
        }

        // constructors
        public wrapperParam()
        {

        }

        /// <summary>
        /// The wrapper takes the wrapped parameter's name, type and occurs bounds. The dictionary
        /// starts with sparam itself at key 0, matching Ocurrences = 1.
        /// </summary>
        public wrapperParam(subparam sparam)
        {
            base.Name = sparam.Name;
            base.Type = sparam.Type;
            base.Maxoccurs = sparam.Maxoccurs;
            base.Minoccurs = sparam.Minoccurs;

            subparameter = sparam;
            Ocurrences = 1;

            indexToSubparamInstance = new Dictionary<int, subparam>();
            indexToSubparamInstance.Add(0, sparam);

            Ptype = paramtype.WRAPPER;
        }




        public wrapperParam Clone()
        {
            object tempsubparam = new wrapperParam();

            cloneCore(ref tempsubparam);
            wrapperParam returnsubpram = tempsubparam as wrapperParam;

            // subparameter is shared by reference with the original. Only dictionary entries get
            // per-element copies.
            returnsubpram.subparameter = subparameter;
            returnsubpram.ocurrences = ocurrences;
            // A wrapper built with the parameterless constructor has no dictionary, so its clone
            // has none either.
            if (indexToSubparamInstance != null)
            {
                returnsubpram.indexToSubparamInstance = new Dictionary<int, subparam>();
                // paramList is reset on every call, so its indexes start at 0 and line up with i.
                paramList = new List<subparam>();
                List<subparam> ValuesInDic = new List<subparam>();
                List<int> keysInDic = new List<int>();
                // populate it to enumerate them
                foreach (KeyValuePair<int, subparam> element in indexToSubparamInstance)
                {
                    ValuesInDic.Add(element.Value);
                    keysInDic.Add(element.Key);
                }

                // enumerate the list and clone each of these subparams
                
              
                int count = ValuesInDic.Count;
                for (int i= 0; i < count; i++)
                {
                   /* depending upon the object type we need to create clones so as ot make the object true deep clone
                    * as the clone operation was failing when the sparam were structs and they are expedted to be isolated from other values in the list and dictionary
                    * */
                    CloneTheRightObjectForList( ValuesInDic[i], ref paramList);
                    
                    // This assumes each CloneTheRightObjectForList call appends exactly one clone
                    // to paramList. Otherwise the keys get the wrong clones or the index goes out
                    // of range.
                    returnsubpram.indexToSubparamInstance.Add(keysInDic[i], paramList[i]);
                }
            }
            return returnsubpram;
        }

    }
}
