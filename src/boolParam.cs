/*
 * A subparam that holds a boolean and can be edited in a property grid. Its setter keeps the
 * inherited ValueStr in step, and Clone copies both the base fields and the value.
 */
using System;
using System.ComponentModel;

namespace wsdlIT
{
    [Serializable]
    public class boolParam : subparam
    {
        private bool paramvalue;

        [Category("Paramter Value")]
        [ReadOnly(false)]
        [Description("Paramter Value")]
        public bool Paramvalue
        {
            set 
            { 
                this.paramvalue = value;
                // ValueStr becomes True or False. This is the text the SOAP writer puts into leaf
                // elements.
                this.ValueStr = paramvalue.ToString();
            }
            get { return paramvalue; }
        }

        public boolParam Clone()
        {
            // cloneCore fills the inherited fields into the new object passed by reference. The
            // bool field is then copied directly, bypassing the setter.
            object tempsubparam = new boolParam();
            this.cloneCore(ref tempsubparam);
            boolParam p = tempsubparam as boolParam;
            p.paramvalue = this.paramvalue;

            return p;
        }
    }
}
