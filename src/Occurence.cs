/*
 * Tracks how many instances of a repeatable sub-parameter a wrapper holds, keyed by occurrence
 * index in the wrapper's IndexToSubparamInstance dictionary. checkOccurences first asks
 * checkMaxOccurences or checkMinOccurences whether the action is allowed against the
 * sub-parameter's Maxoccurs or Minoccurs string. When allowed, it clones the sub-parameter into
 * free keys and reports those keys through affectedkeys. removeOccurance deletes one key and
 * resets the wrapper's count to the dictionary size.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace wsdlIT
{
    public class Occurence
    {
        //copy a node
       public void copyNode(TreeNode original,ref TreeNode Parent)
        {
            var newtreenode = (TreeNode)original.Clone();

        }

       public void removeNode()
       {
       }

     
       
        // Here is where the occurences are done
       public bool checkOccurences(subparam Subparameter, ref derivedParams.wrapperParam wrap, int increment, Occurence.action act, ref List<int> affectedkeys)
        {
            // Ocurrences is recomputed from this starting count plus the clones actually added.
            int oldOccurences = wrap.Ocurrences;
            bool ok = true;
            int count = 0;
            if (act == action.Add)
            {
                // check that we are allowed to add ...
                ok = checkMaxOccurences(Subparameter, wrap.Ocurrences);
                
            }
            else if (act == action.remove)
            {
                // check that we are allowed to remove ...
                ok = checkMinOccurences(Subparameter, wrap.Ocurrences);
            }

            if (ok)
            {
               // Occurence this wrapper or parameter 
                if (wrap.IndexToSubparamInstance != null)
                {
                    // Each pass starts at Ocurrences and steps past keys already taken; with keys
                    // {0,1,3} and Ocurrences 3, key 3 is taken, so the clone goes to 4 and
                    // Ocurrences becomes 4.
                    for (int i = 0; i < increment; i++)
                    {
                        int occurence = wrap.Ocurrences;
                        subparam temp;
                        while (wrap.IndexToSubparamInstance.TryGetValue(occurence, out temp))
                         {
                            occurence++;

                        }

                        if (!wrap.IndexToSubparamInstance.TryGetValue(occurence, out temp))
                        {
                            var extra = Subparameter.Clone();
                            // A null clone leaves the key free and is not counted, so Ocurrences
                            // grows only by the clones that were stored.
                            if (extra != null)
                            {
                                extra.Occurance = occurence;
                                wrap.IndexToSubparamInstance.Add(occurence, extra);
                                affectedkeys.Add(occurence);

                                count++;
                                wrap.Ocurrences = oldOccurences + count;
                            }

                        }
                     

                    }
                }
                else
                {
                    // On first use the dictionary is created and filled with consecutive keys;
                    // Ocurrences 2 and increment 3 give keys 2, 3 and 4 and a final Ocurrences of
                    // 5.
                    wrap.IndexToSubparamInstance = new Dictionary<int, subparam>();
                   int occurence = wrap.Ocurrences;
                    for (int i = 0; i < increment; i++)
                    {
                        // Each key gets its own copy, as in the branch above.
                        var extra = Subparameter.Clone();
                        extra.Occurance = occurence+i;
                        wrap.IndexToSubparamInstance.Add(occurence + i, extra);
                        affectedkeys.Add(occurence + i);

                        wrap.Ocurrences = oldOccurences + i + 1;
                          
                    }
                    
                    }
                    
                }
            
           
            return ok;
        }

       /// <summary>
       /// Check-only overload: reports whether the action is allowed and changes nothing.
       /// </summary>
       public bool checkOccurences(subparam Subparameter, derivedParams.wrapperParam wrap, action act)
       {
           bool ok = true;
           if (act == action.Add)
           {
               // check that we are allowed to add ...
               ok = checkMaxOccurences(Subparameter, wrap.Ocurrences);

           }
           else if (act == action.remove)
           {
               // check that we are allowed to remove ...
               ok = checkMinOccurences(Subparameter, wrap.Ocurrences);
           }
           return ok;
       }

        // return false if we can't occurence this 
       public bool checkMaxOccurences(subparam baseparam, int occurences)
        {
            // An add is allowed only while the current count is below Maxoccurs; with Maxoccurs
            // "3", a count of 2 passes and 3 fails, and a null Maxoccurs refuses every add. The
            // string is read with float.Parse under the current culture.
            bool ok = true;

           if (baseparam.Maxoccurs != null)
           {
               if (occurences >= float.Parse(baseparam.Maxoccurs))
               {
                   ok = false;
               }
               else
               {
                   ok = true;
               }
           }
           else
           {
               ok = false;
           }
            return ok;
        }

       public bool checkMinOccurences(subparam baseparam, int occurences)
       {
           // A remove is allowed only while the count is above Minoccurs; with Minoccurs "1", a
           // count of 2 passes and 1 fails, and a null Minoccurs refuses every remove.
           bool ok = true;
           if (baseparam.Minoccurs != null)
           {
               if (occurences <= float.Parse(baseparam.Minoccurs))
               {
                   ok = false;
               }
               else
               {
                   ok = true;
               }
           }
           else
           {
               ok = false;
           }
           return ok;
       }


       public void removeOccurance(ref derivedParams.wrapperParam wrapperparam, int Occurance)
        {
            // remove value
           wrapperparam.IndexToSubparamInstance.Remove(Occurance);
            //set occurance value
           wrapperparam.Ocurrences = wrapperparam.IndexToSubparamInstance.Count;

        }

       public enum action
       {
           Add,
           remove
       }
    }
}
