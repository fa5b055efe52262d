/*
 * A subparam that stands for a choice between several parameters and lets a PropertyGrid pick one.
 * FillFormatedChoiceListStr turns each choice into a "Name::Type::Nspace" string for the option
 * list. When the grid reports a new CurrentChoiceStr, updateProprtyViaGrid finds the parameter
 * with the matching string and records it and its Type. Clone copies the selection and the option
 * strings and clones each choice.
 */
using System;
using System.Collections.Generic;

namespace wsdlIT
{
  [Serializable]
  public class choiceParam : subparam
  {
      /// <summary>
      /// The parameters one of which can be chosen; getAssociatedParam enumerates it, so it must be
      /// non-null before a choice is resolved.
      /// </summary>
      private List<subparam> choiceslist;
      private subparam currentChoice;//the currently selected choice.

      private string currentChoiceStr;


      /// <summary>
      /// Display strings built by FillFormatedChoiceListStr; the string chosen in the grid is
      /// matched back against choiceslist using the same format.
      /// </summary>
      private List<string> availablechoices;
      private string currentType;

      public choiceParam()
    {
      availablechoices = new List<string>();
    }

      /// <summary>
      /// Hidden from the PropertyGrid; only the string form is edited there.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public List<subparam> ChoicesList
      {
          get { return choiceslist; }
          set { choiceslist = value; }
      }

      [System.ComponentModel.Browsable(false)]
      public subparam CurrentChoice
      {
          get { return currentChoice; }
          set { currentChoice = value; }
      }

      /// <summary>
      /// Edited in the PropertyGrid through choicePropertyGridConverter.
      /// </summary>
      [System.ComponentModel.Description("The selected option from teh options associated with this choice paramter")]
      [System.ComponentModel.Category("Choice Attriubtes")]
      [System.ComponentModel.ReadOnly(false)]
      [System.ComponentModel.TypeConverter(typeof(choicePropertyGridConverter))]
      public string CurrentChoiceStr
      {
          get { return currentChoiceStr; }
          set { currentChoiceStr = value; }
      }

      [System.ComponentModel.Browsable(false)]
      [System.ComponentModel.ReadOnly(true)]
      [System.ComponentModel.Category("Choice Attriubtes")]
      [System.ComponentModel.Description("The Type associated with the currently selected option for this choice")]
      public List<string> Availablechoices
      {
          get { return availablechoices; }
          set { availablechoices = value; }
      }

      [System.ComponentModel.Description("The Type associated with the currently selected option for this choice")]
      [System.ComponentModel.Category("Choice Attriubtes")]
      [System.ComponentModel.ReadOnly(true)]
      public string CurrentType
      {
          get { return currentType; }
          set { currentType = value; }
      }

      /// <summary>
      /// Appends rather than replaces, so a second call lists every choice twice. Example: Name
      /// "a", Type "int" and Nspace "ns" give "a::int::ns".
      /// </summary>
      public void FillFormatedChoiceListStr()
      {
          if (choiceslist != null)
          {
              foreach (subparam choicepar in choiceslist)
              {
                  string strAvChoice =  choicepar.Name + "::" + choicepar.Type + "::" + choicepar.Nspace;
                  this.availablechoices.Add(strAvChoice);
              }
          }
      }

      /// <summary>
      /// Returns the first choice whose "Name::Type::Nspace" string equals formattedStr. With no
      /// match it returns a new empty subparam, never null, so callers can still read its Type.
      /// </summary>
      public subparam getAssociatedParam(string formattedStr)
      {
          subparam associatedPar = new subparam();

          foreach (subparam cpar in choiceslist)
          {
              string chbStr = cpar.Name + "::" + cpar.Type + "::" + cpar.Nspace;
              if (chbStr == formattedStr)
              {
                  associatedPar = cpar;
                  break;
              }


          }

          return associatedPar;
      }

      /// <summary>
      /// Only the CurrentChoiceStr name is handled, and any other attribute name is ignored. The
      /// string, the resolved parameter and its Type are updated together.
      /// </summary>
      public void updateProprtyViaGrid(string attributeName, object newAttributeValue)
      {
          switch (attributeName)
          {

              case "CurrentChoiceStr":
                  this.currentChoiceStr = (string)newAttributeValue;
                  this.currentChoice = getAssociatedParam(this.currentChoiceStr);
                  this.currentType = this.currentChoice.Type;
                  break;


          }
      }

      /// <summary>
      /// The new instance goes through cloneCore before the choice-specific fields are copied.
      /// </summary>
      public choiceParam Clone()
      {
          object specificCP = new choiceParam();
          cloneCore(ref specificCP);
          choiceParam theCP = specificCP as choiceParam;
          theCP.currentType = this.currentType;
          // A choice not yet selected stays unselected in the clone, which gets its own copy of
          // availablechoices.
          theCP.currentChoice = this.currentChoice?.Clone();
          theCP.currentChoiceStr = this.currentChoiceStr;
          theCP.availablechoices = this.availablechoices == null ? null : new List<string>(this.availablechoices);

          // A new list is built and each choice is passed to CloneTheRightObjectForList together
          // with it; a null choiceslist is not copied.
          if (choiceslist != null)
          {
              int subcnt = choiceslist.Count;
              theCP.choiceslist = new List<subparam>();
              for (int i = 0; i < subcnt; i++)
              {
                  CloneTheRightObjectForList(this.choiceslist[i], ref theCP.choiceslist);  

              }


          }

          return theCP;
      }

  }


}
