/*
 * A subparam holding a DateTime value whose setter goes through updateParamValue, which keeps
 * ValueStr in step and can refuse a value that fails the restrictions.
 */
using System;

namespace wsdlIT
{
  [Serializable]
	public class datetimeParam : subparam
    {
        #region properties
         private DateTime paramvalue = new DateTime();

         [System.ComponentModel.ReadOnly(false)]
         [System.ComponentModel.Category("Paramter Value")]
         [System.ComponentModel.Description("Paramter Value")]
         public DateTime Paramvalue
         {
             get { return paramvalue; }
             set { updateParamValue(value); }
         }
        #endregion


         /// <summary>
         /// Convert.ToDateTime throws on text it cannot parse. Restrictions are checked only when
         /// RestrictionTypetoValues is set, and a rejected value leaves both paramvalue and
         /// ValueStr unchanged.
         /// </summary>
         public void updateParamValue(object newAttributeValue)
         {
             DateTime newPvalue = Convert.ToDateTime(newAttributeValue);
             bool parseVal = true;
             if (this.RestrictionTypetoValues != null)
             {
                 parseVal = this.parsenewvalue(newPvalue);
             }

             if (parseVal)
             {
                 paramvalue = newPvalue;
                 this.ValueStr = this.paramvalue.ToString();
             }


         }

         /// <summary>
         /// paramvalue is copied directly, without the restriction check.
         /// </summary>
         public datetimeParam Clone()
         {
             object specificDT = new datetimeParam();
             cloneCore(ref specificDT);
             datetimeParam theDT = specificDT as datetimeParam;
             theDT.paramvalue = this.paramvalue;
             return theDT;
         }


    }
}
