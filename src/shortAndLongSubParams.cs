/*
 * Two property-grid parameter types that hold a short or a long value, check each new value
 * against the base class's restrictions before storing it, and keep ValueStr in step with the
 * stored number. Both clone by letting cloneCore copy the base part and then copying the value
 * field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace wsdlIT
{
	#region Class shortSubParam
	
	[Serializable()]  
	internal class shortSubParam : wsdlIT.subparam
	{
		private short paramvalue ;

		[Category("Paramter Value"),Description("Paramter Value")]
		[System.ComponentModel.ReadOnly(false)]
		public short Paramvalue
		{
			get { return paramvalue; }
			set { updateParamValue(value); }
		}

		/// <summary>
		/// The argument must be a boxed short or the unboxing cast throws. The value is widened to
		/// long for parsenewvalue, and a rejected value leaves paramvalue and ValueStr unchanged.
		/// </summary>
		public void updateParamValue(object newAttributeValue)
		{
			long newvalue =  (short)newAttributeValue;
			bool theValueIsOK = true;
			if(this.RestrictionTypetoValues != null)
			{
				theValueIsOK = parsenewvalue(newvalue);
			}
			if ( theValueIsOK) 
			{ 	
				paramvalue = (short)newvalue;	
				ValueStr = paramvalue.ToString();
			}
		}

		// Method used to clone. 
		public new shortSubParam Clone()
		{
			// Clone base part
			object retObj = new shortSubParam();
			this.cloneCore( ref retObj);
			shortSubParam retVal = retObj as shortSubParam;
			// Clone the rest.
			retVal.paramvalue = this.paramvalue;
			return retVal;
		}
	}   // endclass
	#endregion Class shortSubParam

	#region Class longSubParam
	[Serializable()]  
	internal class longSubParam : wsdlIT.subparam
	{
		private long paramvalue ;

		[Category("Paramter Value"),Description("Paramter Value")]
		[System.ComponentModel.ReadOnly(false)]
		public long Paramvalue
		{
			get { return paramvalue; }
			set { updateParamValue(value); }
		}

		/// <summary>
		/// Follows the same rule as the short variant: only a boxed long unboxes, and restriction
		/// checks run only when RestrictionTypetoValues is set.
		/// </summary>
		public void updateParamValue(object newAttributeValue)
		{
			long newvalue =  (long)newAttributeValue;
			bool theValueIsOK = true;
			if(this.RestrictionTypetoValues != null)
			{
				theValueIsOK = parsenewvalue(newvalue);
			}
			if ( theValueIsOK )  
			{	
				paramvalue = newvalue;				
				ValueStr = paramvalue.ToString();
			}
		}

		// Method used to clone. 
		public new longSubParam Clone()
		{
			// Clone base part
			object retObj = new longSubParam();
			this.cloneCore( ref retObj);
			longSubParam retVal = retObj as longSubParam;
			// Clone the rest.
			retVal.paramvalue = this.paramvalue;
			return retVal;
		}
	} // endclass
	#endregion Class longSubParam
}
