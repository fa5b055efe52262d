/*
 * Checks a candidate value against lists of restriction values stored as strings, with one method
 * per kind of restriction and a switch on a core type name. Each method starts from true and turns
 * false on any failing entry, so every entry in the list must be satisfied. An empty list, or a
 * type name with no case, passes. newval is unboxed by a direct cast, so its runtime type must
 * match the type name exactly; the float case needs a boxed float, not a double, and a mismatch
 * throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace wsdlIT
{
    class Restrictions
    {
        //min value methods
        public bool checkMinValue(object newval, List<string> minvals, string coretype)
        {
            // Inclusive lower bound: integer 5 against "5" passes, and 4 fails.
            bool ok = true;
            

            switch (coretype)
            {

                // Date and dateTime values have no comparison and always pass.
                case "date":

                    break;
                case "dateTime":
                    break;
                case "decimal":
                    
                    foreach (string minval in minvals)
                    {
                        decimal newvl = (decimal)newval;
                        // Decimal and float bounds are parsed with the invariant culture, so "1.5"
                        // reads the same on any machine.
                        decimal minvl = Convert.ToDecimal(minval, CultureInfo.InvariantCulture);
                        if (newvl < minvl)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "float":
                    
                    foreach (string minval in minvals)
                    {
                        float newvl = (float)newval;
                        // The bound is parsed as a double and narrowed to float so both sides
                        // compare at float precision; "0.1" becomes the float nearest 0.1 and
                        // equals a value of 0.1f.
                        float minvl = (float)Convert.ToDouble(minval, CultureInfo.InvariantCulture);
                        if (newvl < minvl)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "integer":
                    
                    foreach (string minval in minvals)
                    {
                        int newvl = (int)newval;
                        // Integer and long bounds must be whole-number strings; Convert.ToInt32
                        // throws a FormatException on "5.0".
                        int minvl = Convert.ToInt32(minval);
                        if (newvl < minvl)
                        {
                            ok = false;
                        }
                    }
                    break;
           
                case "long":

                    foreach (string minval in minvals)
                    {
                        long newvl = (long)newval;
                        long minvl = Convert.ToInt64(minval);
                        if (newvl < minvl)
                        {
                            ok =false;
                        }
                    }
                    break;
 
            }
            return ok;
        }

        public bool checkExcMinValue(object newval, List<string> minvals, string coretype)
        {
            // Exclusive lower bound: a value equal to the bound fails, so 5 against "5" fails and
            // 6 passes.
            bool ok = true;


            switch (coretype)
            {

                case "date":

                    break;
                case "dateTime":
                    break;
                case "decimal":

                    foreach (string minval in minvals)
                    {
                        decimal newvl = (decimal)newval;
                        decimal minvl = Convert.ToDecimal(minval, CultureInfo.InvariantCulture);
                        // Uses <= rather than <, which is the only difference from checkMinValue.
                        if (newvl <= minvl)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "float":

                    foreach (string minval in minvals)
                    {
                        float newvl = (float)newval;
                        float minvl = (float)Convert.ToDouble(minval, CultureInfo.InvariantCulture);
                        if (newvl <= minvl)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "integer":

                    foreach (string minval in minvals)
                    {
                        int newvl = (int)newval;
                        int minvl = Convert.ToInt32(minval);
                        if (newvl <= minvl)
                        {
                            ok = false;
                        }
                    }
                    break;

                case "long":

                    foreach (string minval in minvals)
                    {
                        long newvl = (long)newval;
                        long minvl = Convert.ToInt64(minval);
                        if (newvl <= minvl)
                        {
                            ok = false;
                        }
                    }
                    break;

            }
            return ok;
        }



        //max value methods
        public bool checkMaxValue(object newval, List<string> maxvals, string coretype)
        {
            // Inclusive upper bound: 10 against "10" passes, and 11 fails.
            bool ok = true;


            switch (coretype)
            {

                case "date":
                    
                    break;
                case "dateTime":
                    
                    break;
                case "decimal":

                    foreach (string maxval in maxvals)
                    {
                        decimal newvl = (decimal)newval;
                        decimal maxvl = Convert.ToDecimal(maxval, CultureInfo.InvariantCulture);
                        if (newvl > maxvl)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "float":

                    foreach (string maxval in maxvals)
                    {
                        float newvl = (float)newval;
                        float maxvl = (float)Convert.ToDouble(maxval, CultureInfo.InvariantCulture);
                        if (newvl > maxvl)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "integer":

                    foreach (string maxval in maxvals)
                    {
                        int newvl = (int)newval;
                        int maxvl = Convert.ToInt32(maxval);
                        if (newvl > maxvl)
                        {
                            ok = false;
                        }
                    }
                    break;

                case "long":

                    foreach (string maxval in maxvals)
                    {
                        long newvl = (long)newval;
                        long maxvl = Convert.ToInt64(maxval);
                        if (newvl > maxvl)
                        {
                            ok = false;
                        }
                    }
                    break;

            }
            return ok;
        }

        public bool checkExcMaxValue(object newval, List<string> maxvals, string coretype)
        {
            // Exclusive upper bound: 10 against "10" fails, and 9 passes.
            bool ok = true;


            switch (coretype)
            {

                case "date":

                    break;
                case "dateTime":

                    break;
                case "decimal":

                    foreach (string maxval in maxvals)
                    {
                        decimal newvl = (decimal)newval;
                        decimal maxvl = Convert.ToDecimal(maxval, CultureInfo.InvariantCulture);
                        // Uses >= rather than >, which is the only difference from checkMaxValue.
                        if (newvl >= maxvl)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "float":

                    foreach (string maxval in maxvals)
                    {
                        float newvl = (float)newval;
                        float maxvl = (float)Convert.ToDouble(maxval, CultureInfo.InvariantCulture);
                        if (newvl >= maxvl)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "integer":

                    foreach (string maxval in maxvals)
                    {
                        int newvl = (int)newval;
                        int maxvl = Convert.ToInt32(maxval);
                        if (newvl >= maxvl)
                        {
                            ok = false;
                        }
                    }
                    break;

                case "long":

                    foreach (string maxval in maxvals)
                    {
                        long newvl = (long)newval;
                        long maxvl = Convert.ToInt64(maxval);
                        if (newvl >= maxvl)
                        {
                            ok = false;
                        }
                    }
                    break;

            }
            return ok;
        }






        //Min Length methods
        public bool checkMinLength(object newval, List<string> minlens, string coretype)
        {
            // Length is the character count of the value's text after removing every '.' and '-',
            // so decimal -12.50 gives "1250" and length 4.
            bool ok = true;

            switch (coretype)
            {
                case "decimal":
                    foreach (string minlen in minlens)
                    {
                        decimal newvl = (decimal)newval;
                        int minln = Convert.ToInt32(minlen);
                        //Convert Decimal to string
                        string stringnewval = newvl.ToString(CultureInfo.InvariantCulture);
                        //get rid of all '.' and any '-'
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.Length < minln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "float":
                    foreach (string minlen in minlens)
                    {
                        float newvl = (float)newval;
                        int minln = Convert.ToInt32(minlen);
                        //Convert float to string
                        string stringnewval = newvl.ToString(CultureInfo.InvariantCulture);
                        //get rid of all '.' and any '-'
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.Length < minln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "integer":
                    foreach (string minlen in minlens)
                    {
                        int newvl = (int)newval;
                        int minln = Convert.ToInt32(minlen);
                        //Convert Intger to string
                        string stringnewval = newvl.ToString();
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.Length < minln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "string":
                    foreach (string minlen in minlens)
                    {
                        // Strings are measured as they are, with no characters removed.
                        string newvl = (string)newval;
                        int minln = Convert.ToInt32(minlen);
                       // Convert string to string
                        string stringnewval = newvl.ToString();
                       // check length
                        if (stringnewval.Length < minln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "long":
                    foreach (string minlen in minlens)
                    {
                        long newvl = (long)newval;
                        int minln = Convert.ToInt32(minlen);
                        //Convert long to string
                        string stringnewval = newvl.ToString();
                        //get rid of all '.' and any '-'
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.Length < minln)
                        {
                            ok = false;
                        }
                    }
                    break;

            }
            return ok;
        }
        // max Lenth methods
        public bool checkMaxLength(object newval, List<string> maxlens, string coretype)
        {
            // Same counting as checkMinLength, failing when longer; maxlen "3" with integer -1234
            // gives "1234", length 4, and fails.
            bool ok = true;

            switch (coretype)
            {
                case "decimal":
                    foreach (string maxlen in maxlens)
                    {
                        decimal newvl = (decimal)newval;
                        int maxln = Convert.ToInt32(maxlen);
                        //Convert Decimal to string
                        string stringnewval = newvl.ToString(CultureInfo.InvariantCulture);
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.Length > maxln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "float":
                    foreach (string maxlen in maxlens)
                    {
                        float newvl = (float)newval;
                        int maxln = Convert.ToInt32(maxlen);
                        //Convert float to string
                        string stringnewval = newvl.ToString(CultureInfo.InvariantCulture);
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.Length > maxln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "integer":
                    foreach (string maxlen in maxlens)
                    {
                        int newvl = (int)newval;
                        int maxln = Convert.ToInt32(maxlen);
                        //Convert Integer to string
                        string stringnewval = newvl.ToString();
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.Length > maxln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "string":
                    foreach (string maxlen in maxlens)
                    {
                        string newvl = (string)newval;
                        int maxln = Convert.ToInt32(maxlen);
                        // Convert string to string
                        string stringnewval = newvl.ToString();
                        // check length
                        if (stringnewval.Length > maxln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "long":
                    foreach (string maxlen in maxlens)
                    {
                        long newvl = (long)newval;
                        int maxln = Convert.ToInt32(maxlen);
                        //Convert long to string
                        string stringnewval = newvl.ToString();
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.Length > maxln)
                        {
                            ok = false;
                        }
                    }
                    break;

            }
            return ok;
        }

        // Total Digits methods
        public bool checkTotalDigits(object newval, List<string> digitlens, string coretype)
        {
            // Counts characters the same way as checkMaxLength, so fraction digits and trailing
            // zeros count: 1.20m gives "120", 3 digits. The string type has no case here and
            // always passes.
            bool ok = true;

            switch (coretype)
            {
                case "decimal":
                    foreach (string digitlen in digitlens)
                    {
                        decimal newvl = (decimal)newval;
                        int digitln = Convert.ToInt32(digitlen);
                        //Convert Decimal to string
                        string stringnewval = newvl.ToString(CultureInfo.InvariantCulture);
                        //get rid of all '.' and any '-'
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.ToString().Length > digitln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "float":
                    foreach (string digitlen in digitlens)
                    {
                        float newvl = (float)newval;
                        int digitln = Convert.ToInt32(digitlen);
                        //Convert float to string
                        string stringnewval = newvl.ToString(CultureInfo.InvariantCulture);
                        //get rid of all '.' and any '-'
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.ToString().Length > digitln)
                        {
                            ok = false;
                        }
                    }
                    break;
                case "integer":
                    foreach (string digitlen in digitlens)
                    {
                        int newvl = (int)newval;
                        int digitln = Convert.ToInt32(digitlen);
                        //Convert Integer to string
                        string stringnewval = newvl.ToString();
                        //get rid of all '.' and any '-'
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.ToString().Length > digitln)
                        {
                            ok = false;
                        }
                    }
                    break;
   
                case "long":
                    foreach (string digitlen in digitlens)
                    {
                        long newvl = (long)newval;
                        int digitln = Convert.ToInt32(digitlen);
                        //Convert long to string
                        string stringnewval = newvl.ToString();
                        stringnewval = stringnewval.Replace(".", "");
                        stringnewval = stringnewval.Replace("-", "");
                        // check length
                        if (stringnewval.ToString().Length > digitln)
                        {
                            ok = false;
                        }
                    }
                    break;

            }
            return ok;
        }

        public bool checkEnumValue(object newval, List<string> enumvals)
        {
            // Starts false and turns true when any entry equals the value with ordinal,
            // case-sensitive string equality, so an empty list always fails. newval must be a
            // string or null, and null matches only a null entry.
            bool ok = false;
            string newvl = (string)newval;

            
                foreach (string enumval in enumvals)
                {
                    if (newvl == enumval)
                    {
                        ok = true;
                    }
                } 
                      
                      
            

            return ok;
        }
    }
}
