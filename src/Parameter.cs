/*
 * Holds one parameter's name, namespace, type text, value text and two lists of subparam entries
 * as plain properties that can be serialized. It also offers a static way to open the Known_Types
 * dialog.
 */
using System;
using System.Collections.Generic;

namespace wsdlIT
{
    [Serializable]
    public class Parameter
    {
        string paramName;
        List<subparam> subparams;
        /// <summary>
        /// Kept apart from subparams and exposed through ChoicesList.
        /// </summary>
        List<subparam> choiceslist;
        string nspace;
        string ptype;
        string paramValStr;

        public System.String ParamName
        {
            set { this.paramName = value; }
            get { return paramName; }
        }

        public List<subparam> Subparams
        {
            set { this.subparams = value; }
            get { return subparams; }
        }

        public List<subparam> ChoicesList
        {
            set { choiceslist = value; }
            get { return choiceslist; }
        }

        public System.String Nspace
        {
            set { this.nspace = value; }
            get { return nspace; }
        }

        public System.String Ptype
        {
            set { this.ptype = value; }
            get { return ptype; }
        }

        public System.String ParamValStr
        {
            set { this.paramValStr = value; }
            get { return paramValStr; }
        }

        public static void doManageKnownTypes()
        {
            Known_Types kt = new Known_Types();
            // ShowDialog is modal, so the caller waits here until the dialog is closed.
            kt.ShowDialog();
        }
    }
}
