/*
 * A subparam that can be replaced by itself or by one of its derived parameters, chosen in a
 * PropertyGrid. FillFormatedOptionsListStr lists this parameter first and then each derived one as
 * "Name::Type::Nspace" strings. updateProprtyViaGrid maps the chosen string back to a parameter
 * and records its Type. Clone copies the selection and the option strings and clones each derived
 * parameter.
 */
using System;
using System.Collections.Generic;

namespace wsdlIT
{
   [Serializable]
    public class extBaseParam : subparam
    {
       /// <summary>
       /// Derived parameters offered besides this one; getAssociatedParam enumerates it, so it must
       /// be non-null before a selection is resolved.
       /// </summary>
       private List<subparam> deriveParamsList;
       private subparam currentSelection;

       private string currentSelectionStr;
       /// <summary>
       /// Display strings; once FillFormatedOptionsListStr has run, the first entry is this
       /// parameter itself.
       /// </summary>
       private List<string> availableOptions;
       private string currentType;

       public extBaseParam()
       {
           availableOptions = new List<string>();
       }


       [System.ComponentModel.Browsable(false)]
       public List<subparam> DeriveParamsList
       {
           get { return deriveParamsList; }
           set { deriveParamsList = value; }
       }

       [System.ComponentModel.Browsable(false)]
       public subparam CurrentSelection
       {
           get { return currentSelection; }
           set { currentSelection = value; }
       }

       [System.ComponentModel.Description("The selected option from the options associated with this Extension paramter")]
       [System.ComponentModel.Category("Extension Attriubtes")]
       [System.ComponentModel.ReadOnly(false)]
       [System.ComponentModel.TypeConverter(typeof(extensionPropertyGridConverter))]
       public string CurrentSelectionStr
       {
           get { return currentSelectionStr; }
           set { currentSelectionStr = value; }
       }

       [System.ComponentModel.Browsable(false)]
       [System.ComponentModel.Category("Extension Attriubtes")]
       [System.ComponentModel.Description("The Type associated with the currently selected option for this Extension")]
       [System.ComponentModel.ReadOnly(true)]
       public List<string> AvailableOptions
       {
           get { return availableOptions; }
           set { availableOptions = value; }
       }

       [System.ComponentModel.Category("Extension Attriubtes")]
       [System.ComponentModel.ReadOnly(true)]
       [System.ComponentModel.Description("The Type associated with the currently selected option for this Extension")]
       public string CurrentType
       {
           get { return currentType; }
           set { currentType = value; }
       }

       /// <summary>
       /// Appends, so calling it again duplicates every entry, this parameter's own included.
       /// Example: this parameter "b::Base::ns" with one derived "d::Derived::ns" gives two options
       /// in that order.
       /// </summary>
       public void FillFormatedOptionsListStr()
       {
          
               string strAvOpt = this.Name + "::" + this.Type + "::" + this.Nspace;
               this.availableOptions.Add(strAvOpt);


               if (deriveParamsList != null)
               {
                   foreach (subparam extpar in deriveParamsList)
                   {
                       string strAvDerive = extpar.Name + "::" + extpar.Type + "::" + extpar.Nspace;
                       this.availableOptions.Add(strAvDerive);
                   }
               }
         
       }

       /// <summary>
       /// Searches the derived parameters first and falls back to this parameter only when none
       /// matches, so a derived parameter with the same string as this one wins. If neither
       /// matches, a new empty subparam is returned, never null.
       /// </summary>
       public subparam getAssociatedParam(string formattedStr)
       {
           bool foundAssociation = false;

           subparam associatedPar = new subparam();

           foreach (subparam extpar in deriveParamsList)
           {
               string extBsStr = extpar.Name + "::" + extpar.Type + "::" + extpar.Nspace;
               if (extBsStr == formattedStr)
               {
                   associatedPar = extpar;
                   foundAssociation = true;
                   break;
               }

           }

           if (!foundAssociation)
           {
               string thisStr = this.Name + "::" + this.Type + "::" +this.Nspace;
               if (thisStr == formattedStr)
               {
                   associatedPar = this;
               }
           }

           return associatedPar;
       }

       /// <summary>
       /// Handles only CurrentSelectionStr, keeping the string, the resolved parameter and its Type
       /// in step; any other name does nothing.
       /// </summary>
       public void updateProprtyViaGrid(string attributeName, object newAttributeValue)
       {
           switch (attributeName)
           {

               case "CurrentSelectionStr":
                   this.currentSelectionStr = (string)newAttributeValue;
                   this.currentSelection = getAssociatedParam(this.currentSelectionStr);
                   this.currentType = this.currentSelection.Type;
                   break;
              
        
           }
       }

       /// <summary>
       /// The new instance goes through cloneCore first, then the extension fields are copied.
       /// </summary>
       public extBaseParam Clone()
       {
           object specificDP = new extBaseParam();
           cloneCore(ref specificDP);
           extBaseParam theDP = specificDP as extBaseParam;
           theDP.currentType = this.currentType;
           // Nothing selected yet stays unselected in the clone, which gets its own copy of
           // availableOptions.
           theDP.currentSelection = this.currentSelection?.Clone();
           theDP.currentSelectionStr = this.currentSelectionStr;
           theDP.availableOptions = this.availableOptions == null ? null : new List<string>(this.availableOptions);

           // Each derived parameter is handed to CloneTheRightObjectForList together with the new
           // list; a null list is not copied.
           if (deriveParamsList != null)
           {
               int subcnt = deriveParamsList.Count;
               theDP.deriveParamsList = new List<subparam>();
               for (int i = 0; i < subcnt; i++)
               {
                   CloneTheRightObjectForList(this.deriveParamsList[i], ref theDP.deriveParamsList);
               }
           }

           return theDP;
       }
    }
}
