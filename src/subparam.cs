/*
 * Models one parameter read from a WSDL's schema: its name, type, namespace, occurrence limits,
 * restriction facets, and links to its parent, children and derived parameters. Attributes decide
 * how the property grid shows each field. The constructors fill fields from different
 * System.Xml.Schema objects. setParamRestrictions turns a simple-type restriction into a facet map
 * plus a schema string, and parsenewvalue checks edited values against both. Clone copies a
 * parameter tree, choosing each child's clone by type name and runtime class so that subclass
 * values survive. IsChildParamSameAsParent walks the ParentParam chain to find a type that repeats
 * an ancestor.
 */
namespace wsdlIT
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml.Schema;
    using System.Collections.Generic;
    using static Restrictions;
    using System.Linq;
    using System.Text.RegularExpressions;
    using wsdlIT.GLOBILIZATION;

    // Documents paramtes that may be inside a WSDL parameter.
    // These paramters are defined in an associated SCHEMA.
    /// <summary>
    /// main class for parameter values, parsed out from a
    /// WSDL file
    /// </summary>
    [Serializable]
    public class subparam
    {
        string name;
        [Category("Paramter Values"), Description("Name of the Paramter"), ReadOnly(true)]
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Holds the XSD type's local name, such as "decimal". CloneTheRightObjectForList switches
        /// on it, and parsenewvalue passes it to each restriction check.
        /// </summary>
        string type;
        [Category("Paramter Values"), Description("Paramter Type"), ReadOnly(true)]
        public string Type { get => type; set => type = value;  }

        /// <summary>
        /// Schema location that IsChildParamSameAsParent compares when it looks for an ancestor
        /// with the same type. cloneCore copies it, but setNativeParam does not.
        /// </summary>
        string xsdref;
        [Category("Paramter Values"), Description("location of associated schema"), ReadOnly(true)]
        public string Xsdref { get => xsdref; set => xsdref = value;  }

        /// <summary>
        /// A Ptype equal to the enum's default sends a child in CloneTheRightObjectForList straight
        /// to subparam.Clone, without looking at its type name.
        /// </summary>
        paramtype ptype;
        [Browsable(false), ReadOnly(true)]
        public paramtype Ptype { get => ptype; set => ptype = value; }

        /// <summary>
        /// Child parameters. cloneCore nulls this on the copy and Clone rebuilds it item by item,
        /// while setBaseExtParam shares the same list object with its source.
        /// </summary>
        List<subparam> subsubparams;
        [Browsable(false)]
        public List<subparam> Subsubparams { get => subsubparams; set => subsubparams = value;  }

        string nspace;
        [Category("Paramter Values"), Description("Associated Name Space for Paramter"), ReadOnly(true)]
        public string Nspace { get => nspace; set => nspace = value;}

        /// <summary>
        /// Derived parameters, handled exactly like Subsubparams by cloneCore, Clone and
        /// setBaseExtParam.
        /// </summary>
        List<subparam> derivedlist;
        [Browsable(false)]
        public List<subparam> DerivedList { get => derivedlist; set => derivedlist = value; }

        /// <summary>
        /// Occurrence limits are kept as text from the schema particle's decimal values, such as
        /// "0" or "1". An unbounded maxOccurs arrives as the digits of decimal.MaxValue, and
        /// nothing here parses the text back into a number.
        /// </summary>
        string minoccurs;
        [Category("Paramter Values"), Description("Minimum number of occurances for this paramter"), ReadOnly(true)]
        public string Minoccurs {  get => minoccurs; set => minoccurs = value; }

        string maxoccurs;
        [Category("Paramter Values"), Description("Maximum number of occurances for this paramter"), ReadOnly(true)]
        public string Maxoccurs { get => maxoccurs; set => maxoccurs = value; }


        /// <summary>
        /// Each facet kind maps to all of its values in schema order, because a restriction may
        /// repeat a kind, for example with several enumeration values. Null means no restriction
        /// was loaded, and decimalParam then skips validation entirely. An empty map still triggers
        /// validation.
        /// </summary>
        Dictionary<Restrictiontype, List<string>> restrictionTypetoValues;
        [Category("Paramter Values"), Description("The restrictions placed on the selected paramter"), ReadOnly(true)]
        public Dictionary<Restrictiontype, List<string>> RestrictionTypetoValues
        {
            get => restrictionTypetoValues;
            set => restrictionTypetoValues = value;
        }
        string restrictionsBasetype;
        [Category("Paramter Values"), Description("The Paramter type that the restriction is placed upon"), ReadOnly(true)]
        public string RestrictionsBasetype { get => restrictionsBasetype; set => restrictionsBasetype = value; }

        /// <summary>
        /// Schema text that setParamRestrictions builds from the restriction. parsenewvalue reloads
        /// it into a new Schemas object on every validation.
        /// </summary>
        string simpleRestrictionSchemaStr;
        [Browsable(false), ReadOnly(true)]
        public string SimpleRestrictionSchemaStr { get => simpleRestrictionSchemaStr; set => simpleRestrictionSchemaStr = value; }

        /// <summary>
        /// Link to the enclosing parameter, which IsChildParamSameAsParent walks upward. cloneCore
        /// and setNativeParam copy the reference, so copies share the original parent object.
        /// </summary>
        subparam parentParam;
        [Browsable(false)]
        public subparam ParentParam { get => parentParam; set => parentParam = value; }

        /// <summary>
        /// Index of this instance among repeats of the same parameter. cloneCore copies it, but
        /// nothing in this class assigns it.
        /// </summary>
        int occurrence;
        [Category("Paramter Occurences"), Description("The index of this instance for this paramter within the structure"), ReadOnly(true)]
        public int Occurance { get => occurrence; set => occurrence = value; }

        /// <summary>
        /// Text form of the current value. Subclasses such as decimalParam write it only after a
        /// value passes validation, and cloneCore carries it over to copies.
        /// </summary>
        string valueStr;
        [Category("Paramter Values"), Description("String representation of the value captured for the param"), ReadOnly(true), Browsable(false)]
        public string ValueStr { get => valueStr; set => valueStr = value; }

        /// <summary>
        /// Leaves every field at null or its default. Clone and the subclass clones create
        /// instances this way, then fill them through cloneCore.
        /// </summary>
        public subparam()
        {

        }

        /// <summary>
        /// Reads the element's name, type qualified name and occurrence limits. ParentParam stays
        /// null, so IsChildParamSameAsParent finds no repeat for such a parameter unless
        /// ParentParam is set later.
        /// </summary>
        public subparam(XmlSchemaElement childElement, paramtype ptype)
        {
            this.Ptype = ptype;
            this.Name = childElement.Name;
            // An element with an anonymous inline type has an empty SchemaTypeName, so Type and
            // Nspace become empty strings rather than null.
            this.Type = childElement.SchemaTypeName.Name;
            this.Nspace = childElement.SchemaTypeName.Namespace;
            this.Minoccurs = childElement.MinOccurs.ToString();
            this.Maxoccurs = childElement.MaxOccurs.ToString();
        }

        /// <summary>
        /// Uses the same field mapping as the two-argument form, plus the parent link that the
        /// ancestor walk in IsChildParamSameAsParent follows.
        /// </summary>
        public subparam(XmlSchemaElement childElement, paramtype ptype, subparam parent)
        {
            this.Ptype = ptype;
            this.Name = childElement.Name;
            this.Type = childElement.SchemaTypeName.Name;
            this.Nspace = childElement.SchemaTypeName.Namespace;
            this.Minoccurs = childElement.MinOccurs.ToString();
            this.Maxoccurs = childElement.MaxOccurs.ToString();
            this.parentParam = parent;
        }
        /// <summary>
        /// A simple-content extension with a base type wins, and Type comes from its base.
        /// Otherwise a named simple type uses its own qualified name. When neither branch applies,
        /// every field stays unset, and neither branch sets Nspace or the occurrence limits.
        /// schemaSimpleType must be non-null on every call, since each path reads its Name.
        /// </summary>
        public subparam(XmlSchemaSimpleType schemaSimpleType,XmlSchemaSimpleContentExtension simpcontext,  paramtype ptype, subparam parent)
        {
            if (simpcontext != null && simpcontext.BaseTypeName != null)
            {
                this.Ptype = ptype;
                this.Name = schemaSimpleType.Name;
                this.Type = simpcontext.BaseTypeName.Name;
                this.parentParam = parent;
            }
            else if(schemaSimpleType.Name != null)
            {
                this.Ptype = ptype;
                this.Name = schemaSimpleType.Name;
                this.Type = schemaSimpleType.QualifiedName.Name;
                this.parentParam = parent;
            }
        }

        /// <summary>
        /// A named attribute type gives Type its local name, for example "string". An anonymous
        /// type falls back to the name of AttributeSchemaType's TypeCode, which the library fills
        /// only after the schema set is compiled. If both are missing, the object stays empty, and
        /// Nspace and the occurrence limits are never set here.
        /// </summary>
        public subparam(XmlSchemaAttribute childattr, paramtype ptype, subparam parent)
        {
            if(childattr.SchemaTypeName.Name.Length > 0)
            {
                this.Ptype = ptype;
                this.Name = childattr.Name;
                this.Type = childattr.SchemaTypeName.Name;
                this.parentParam = parent;
            }else if(childattr.AttributeSchemaType != null)
            {
                this.Ptype = ptype;
                this.Name = childattr.Name;
                this.Type = childattr.AttributeSchemaType.TypeCode.ToString();
                this.parentParam = parent;
            }
        }

        /// <summary>
        /// Type and Nspace come from the restriction's base, so a restriction on xs:int gets Type
        /// "int". The facets themselves are loaded later by setParamRestrictions.
        /// </summary>
        public subparam(XmlSchemaSimpleType schemaSimpleType, paramtype ptype, XmlSchemaSimpleTypeRestriction restrictions, subparam parent)
        {
            this.Ptype = ptype;
            this.Name = schemaSimpleType.Name;
            this.Type = restrictions.BaseTypeName.Name;
            this.Nspace = restrictions.BaseTypeName.Namespace;
            this.parentParam = parent;
        }

        /// <summary>
        /// Copies identity and restriction data from another parameter, sharing its restriction
        /// dictionary and parent by reference. Children, the derived list, Xsdref, occurrence
        /// limits, the occurrence index and the value text are left as they were.
        /// </summary>
        public void setNativeParam(subparam currentParam)
        {
            this.Name = currentParam.Name;
            this.Nspace = currentParam.Nspace;
            this.ParentParam = currentParam.ParentParam;
            this.Ptype = currentParam.Ptype;
            this.Type = currentParam.Type;
            this.RestrictionsBasetype = currentParam.RestrictionsBasetype;
            this.RestrictionTypetoValues = currentParam.RestrictionTypetoValues;
            this.simpleRestrictionSchemaStr = currentParam.simpleRestrictionSchemaStr;
        }

        /// <summary>
        /// Copies identity plus the child and derived lists by reference, so a change to either
        /// object's lists shows in the other. Restriction data is not copied.
        /// </summary>
        public void setBaseExtParam(subparam currentParam)
        {
            this.Name = currentParam.Name;
            this.Nspace = currentParam.Nspace;
            this.ParentParam = currentParam.ParentParam;
            this.Ptype = currentParam.Ptype;
            this.Type = currentParam.Type;
            this.subsubparams = currentParam.subsubparams;
            this.derivedlist = currentParam.derivedlist;
        }

        /// <summary>
        /// Fills an object the caller has already created with this parameter's scalar fields. A
        /// subclass can pass an instance of its own type through the Object ref and then copy its
        /// own value, as decimalParam does. The argument must be a subparam, or the first
        /// assignment throws NullReferenceException. The restriction map and parent are shared, not
        /// duplicated.
        /// </summary>
        public void cloneCore(ref Object nsubparam) {
            subparam nsp = nsubparam as subparam;
            nsp.Name = this.name;
            nsp.Type = this.type;
            nsp.Xsdref = this.xsdref;
            nsp.ValueStr = this.valueStr;

            nsp.Ptype = this.ptype;

            // Nulled so that a copy never shares child lists with its source. subparam.Clone
            // rebuilds them, while decimalParam.Clone leaves them null.
            nsp.Subsubparams = null;
            nsp.DerivedList = null;

            nsp.Nspace = this.nspace;
            nsp.Minoccurs = this.minoccurs;
            nsp.Maxoccurs = this.maxoccurs;
            nsp.RestrictionTypetoValues = this.restrictionTypetoValues;
            nsp.RestrictionsBasetype = this.restrictionsBasetype;

            nsp.ParentParam = this.parentParam;
            nsp.Occurance = this.occurrence;
            nsp.simpleRestrictionSchemaStr = this.simpleRestrictionSchemaStr;
        }

        /// <summary>
        /// Copies scalar fields through cloneCore, then rebuilds the child and derived lists by
        /// cloning each item as its own subclass. A null list stays null, and an empty list becomes
        /// a new empty list.
        /// </summary>
        public subparam Clone() {
            Object nsubparam = new subparam();
            this.cloneCore(ref nsubparam);

            subparam nsp = nsubparam as subparam;

            if (this.subsubparams != null) {
                int cnt = this.subsubparams.Count;
                // is this a wrapper object or the real object
                nsp.subsubparams = new List<subparam>();
                for (int i = 0; i < cnt; i++) {
                    // A null item adds nothing, so the copied list can be shorter than the source.
                    CloneTheRightObjectForList(this.subsubparams[i], ref nsp.subsubparams);
                }
            }

            if (this.derivedlist != null) {
                int cnt = this.derivedlist.Count;
                // is this a wrapper object or the real object
                nsp.derivedlist = new List<subparam>();
                for (int i = 0; i < cnt; i++) {
                    CloneTheRightObjectForList(this.derivedlist[i], ref nsp.derivedlist);
                }
            }
            return nsp;
        }

        /// <summary>
        /// Appends one clone to the target list, choosing the clone method by the declared type
        /// name first and the runtime class second.
        /// </summary>
        public void CloneTheRightObjectForList(Object objectToClone, ref List<subparam> newsubparamret) {
            subparam sp = objectToClone as subparam;

            // An item whose Ptype is the enum default skips the type dispatch and goes through
            // subparam.Clone, which produces a plain subparam copy.
            if (sp != null && sp.Ptype != default(paramtype)) {
                // Type names are matched case-sensitively. For example, Type "decimal" on a
                // decimalParam calls decimalParam.Clone, and "date" and "dateTime" both use
                // datetimeParam. A matching name on a different runtime class, or an unlisted name
                // such as a complex type's, goes to TryNonNativeParams.
                switch (sp.type) {
                    case "boolean": {
                            boolParam srp = objectToClone as boolParam;
                            if (srp != null) {
                                boolParam strp = srp.Clone();
                                newsubparamret.Add(strp);
                            } else {
                                TryNonNativeParams(ref newsubparamret, objectToClone);
                            }
                        }
                        break;
                    case "date": {
                            datetimeParam srp = objectToClone as datetimeParam;
                            if (srp != null) {
                                datetimeParam strp = srp.Clone();
                                newsubparamret.Add(strp);
                            } else {
                                TryNonNativeParams(ref newsubparamret, objectToClone);
                            }
                        }
                        break;
                    case "dateTime": {
                            datetimeParam srp = objectToClone as datetimeParam;
                            if (srp != null) {
                                datetimeParam strp = srp.Clone();
                                newsubparamret.Add(strp);
                            } else {
                                TryNonNativeParams(ref newsubparamret, objectToClone);
                            }
                        }
                        break;
                    case "decimal": {
                            decimalParam srp = objectToClone as decimalParam;
                            if (srp != null) {
                                decimalParam strp = srp.Clone();
                                newsubparamret.Add(strp);
                            } else {
                                TryNonNativeParams(ref newsubparamret, objectToClone);
                            }
                        }
                        break;
                    case "float": {
                            floatParam srp = objectToClone as floatParam;
                            if (srp != null) {
                                floatParam strp = srp.Clone();
                                newsubparamret.Add(strp);
                            } else {
                                TryNonNativeParams(ref newsubparamret, objectToClone);
                            }
                        }
                        break;
                    case "integer": {
                            intSubParam srp = objectToClone as intSubParam;
                            if (srp != null) {
                                intSubParam strp = srp.Clone();
                                newsubparamret.Add(strp);
                            } else {
                                TryNonNativeParams(ref newsubparamret, objectToClone);
                            }
                        }
                        break;
                    case "string": {
                            stringSubParam srp = objectToClone as stringSubParam;
                            if (srp != null) {
                                stringSubParam strp = srp.Clone();
                                newsubparamret.Add(strp);
                            } else {
                                TryNonNativeParams(ref newsubparamret, objectToClone);
                            }
                        }
                        break;
                    case "long": {
                            longSubParam srp = objectToClone as longSubParam;
                            if (srp != null) {
                                longSubParam strp = srp.Clone();
                                newsubparamret.Add(strp);
                            } else {
                                TryNonNativeParams(ref newsubparamret, objectToClone);
                            }
                        }
                        break;
                    default:
                        // could theoretically be a derived object
                        TryNonNativeParams(ref newsubparamret, objectToClone);
                        break;
                } // switch
            } else if (sp != null) {
                subparam psub = sp.Clone();
                newsubparamret.Add(psub);
            }

        }

        /// <summary>
        /// Tries the derived-parameter kinds in a fixed order and clones through the first class
        /// that matches. Any other subparam falls back to subparam.Clone, so every non-null item is
        /// added exactly once. If one of these classes derives from another, the earlier test wins.
        /// </summary>
        private void TryNonNativeParams(ref List<subparam> newsubparamret, Object objectToClone) {

            derivedParams.wrapperParam wsrp = objectToClone as derivedParams.wrapperParam;
            enumParam esrp = objectToClone as enumParam;
            choiceParam chsrp = objectToClone as choiceParam;
            extBaseParam extsrp = objectToClone as extBaseParam;
            subparam dsrp = objectToClone as subparam;


            if (wsrp != null) {
                derivedParams.wrapperParam wstrp = wsrp.Clone();
                newsubparamret.Add(wstrp);
            } else if (esrp != null) {
                enumParam estrp = esrp.Clone();
                newsubparamret.Add(estrp);
            } else if (chsrp != null) {
                choiceParam chstrp = chsrp.Clone();
                newsubparamret.Add(chstrp);
            } else if (extsrp != null) {
                extBaseParam extstrp = extsrp.Clone();
                newsubparamret.Add(extstrp);
            } else if (dsrp != null) {
                subparam dstrp = dsrp.Clone();
                newsubparamret.Add(dstrp);
            }
        }

        /// <summary>
        /// Starts a fresh map, discarding any earlier restrictions, records the base type name, and
        /// stores a schema string built from the restriction. Each facet is then filed under its
        /// kind; for example, enumeration facets A, B and C give Enumeration → [A, B, C]. Facet
        /// kinds with no branch here, such as fractionDigits, are dropped from the map.
        /// </summary>
        public void setParamRestrictions(XmlSchemaSimpleTypeRestriction restrictions)
        {
            // Main Restrictions Mapping
            this.RestrictionTypetoValues = new Dictionary<Restrictiontype, List<string>>();
            this.RestrictionsBasetype = restrictions.BaseTypeName.Name;
            
            Schemas sa = new Schemas();
            this.simpleRestrictionSchemaStr = sa.createSchemaStr(restrictions);
            // A restriction without facets leaves an empty but non-null map.
            if (restrictions.Facets != null && restrictions.Facets.Count > 0)
            {
                foreach (object restriction_item in restrictions.Facets)
                {
                    // The else-if chain below files each facet under the first of these casts that
                    // succeeds.
                    var maxexcFacet = restriction_item as XmlSchemaMaxExclusiveFacet;
                    var minexcFacet = restriction_item as XmlSchemaMinExclusiveFacet;
                    var maxincFacet = restriction_item as XmlSchemaMaxInclusiveFacet;
                    var minincFacet = restriction_item as XmlSchemaMinInclusiveFacet;
                    var maxlenFacet = restriction_item as XmlSchemaMaxLengthFacet;
                    var minlenFacet = restriction_item as XmlSchemaMinLengthFacet;
                    var lenFacet = restriction_item as XmlSchemaLengthFacet;
                    var patFacet = restriction_item as XmlSchemaPatternFacet;
                    var totdigFacet = restriction_item as XmlSchemaTotalDigitsFacet;
                    var whitespacFacet = restriction_item as XmlSchemaWhiteSpaceFacet;
                    var enumFacet = restriction_item as XmlSchemaEnumerationFacet;
                    

                    if (maxexcFacet != null)
                    {
                        List<string> cru = new List<string>();
                        // TryGetValue returns the list already stored, so the Add updates the map
                        // in place, and the fresh list created above goes unused on this path.
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.MaxExclusiveValue))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.MaxExclusiveValue, out cru);
                            cru.Add(maxexcFacet.Value);
                        }
                        else
                        {
                            cru.Add(maxexcFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.MaxExclusiveValue, cru);
                        }

                    }
                    else if (minexcFacet != null)
                    {
                        // Each remaining kind repeats the same append-or-create step.
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.MinExclusiveValue))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.MinExclusiveValue, out cru);
                            cru.Add(minexcFacet.Value);
                        }
                        else
                        {
                            cru.Add(minexcFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.MinExclusiveValue, cru);
                        }
                    }
                    else if (maxincFacet != null)
                    {
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.MaxInclusiveValue))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.MaxInclusiveValue, out cru);
                            cru.Add(maxincFacet.Value);
                        }
                        else
                        {
                            cru.Add(maxincFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.MaxInclusiveValue, cru);
                        }
                    }
                    else if (minincFacet != null)
                    {
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.MinInclusiveValue))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.MinInclusiveValue, out cru);
                            cru.Add(minincFacet.Value);
                        }
                        else
                        {
                            cru.Add(minincFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.MinInclusiveValue, cru);
                        }
                    }
                    else if (maxlenFacet != null)
                    {
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.Maxlength))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.Maxlength, out cru);
                            cru.Add(maxlenFacet.Value);
                        }
                        else
                        {
                            cru.Add(maxlenFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.Maxlength, cru);
                        }
                    }
                    else if (minlenFacet != null)
                    {
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.Minlength))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.Minlength, out cru);
                            cru.Add(minlenFacet.Value);
                        }
                        else
                        {
                            cru.Add(minlenFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.Minlength, cru);
                        }
                    }
                    else if (lenFacet != null)
                    {
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.Length))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.Length, out cru);
                            cru.Add(lenFacet.Value);
                        }
                        else
                        {
                            cru.Add(lenFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.Length, cru);
                        }
                    }
                    else if (patFacet != null)
                    {
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.Pattern))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.Pattern, out cru);
                            cru.Add(patFacet.Value);
                        }
                        else
                        {
                            cru.Add(patFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.Pattern, cru);
                        }
                    }
                    else if (totdigFacet != null)
                    {
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.Totaldigits))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.Totaldigits, out cru);
                            cru.Add(totdigFacet.Value);
                        }
                        else
                        {
                            cru.Add(totdigFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.Totaldigits, cru);
                        }
                    }
                    else if (whitespacFacet != null)
                    {
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.Whitespace))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.Whitespace, out cru);
                            cru.Add(whitespacFacet.Value);
                        }
                        else
                        {
                            cru.Add(whitespacFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.Whitespace, cru);
                        }
                    }
                    else if (enumFacet != null)
                    {
                        List<string> cru = new List<string>();
                        if (this.RestrictionTypetoValues.ContainsKey(Restrictiontype.Enumeration))
                        {
                            this.RestrictionTypetoValues.TryGetValue(Restrictiontype.Enumeration, out cru);
                            cru.Add(enumFacet.Value);
                        }
                        else
                        {
                            cru.Add(enumFacet.Value);
                            this.RestrictionTypetoValues.Add(Restrictiontype.Enumeration, cru);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Validates a value against the stored restriction schema first; when that throws or
        /// refuses the value, each restriction is checked in code, to find the one to report.
        /// </summary>
        public bool parsenewvalue(object newvalue) {

            // valid starts false, and needsRegrabSchema is cleared only when the schema step
            // throws. Either an exception or a rejection therefore leads to the per-restriction
            // checks below.
            bool valid = false;
            bool needsRegrabSchema = true;
            string erVal = "";

            Schemas sa = new Schemas();
            try
            {
                // The local Schemas object is reset, loaded with the stored schema string and
                // given the value's text before parse reports the result. Because the object is
                // local, nothing carries over between calls.
                sa.tidyupparse();
                sa.createScheamFromStr(simpleRestrictionSchemaStr);

                // decimal.ToString follows the current culture, so a value of 12.5 may reach
                // validation as "12.5" or "12,5".
                sa.createxml(newvalue.ToString());
                valid = sa.parse();

                sa.tidyupparse();
            }catch(Exception ex)
            {
#pragma warning disable S2628 // "GetType" should not be used as a "formatProvider"
                // The error is logged and swallowed, and control continues into the fallback
                // checks.
                Logging.Logger.Instance.LogError(string.Format("Failed to save new value{0} '{1}'", ex.Message, GetType().Name));
#pragma warning restore S2628 // "GetType" should not be used as a "formatProvider"
                needsRegrabSchema = false;
            }

            // If the schema accepts the value, the in-code checks are skipped.
            if (!needsRegrabSchema || !valid)
            {
                // Iterates the map, which must be non-null here, in dictionary order and stops at
                // the first failing kind, whose name is logged and shown in a message box. When
                // every check passes, valid ends true, so the in-code checks decide the result
                // even after a schema rejection. With an empty map, valid stays false.
                foreach (KeyValuePair<Restrictiontype, List<string>> kvp in RestrictionTypetoValues)
                {
                    valid = parsenewvalue(kvp, newvalue, this.Type);
                    if( valid == false)
                    {
                        erVal = kvp.Key.ToString();
#pragma warning disable S2628 // "GetType" should not be used as a "formatProvider"
                        Logging.Logger.Instance.LogError(string.Format(Resource1.InvalidValue + erVal + " '{0}'", GetType().Name));
#pragma warning restore S2628 // "GetType" should not be used as a "formatProvider"
                        System.Windows.Forms.MessageBox.Show(Resource1.InvalidValue + erVal);
                        break;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Runs the in-code check for one restriction kind, passing all of that kind's values and
        /// the parameter's type name to a new Restrictions instance. MinValue and MinInclusiveValue
        /// share checkMinValue, and Enumeration ignores the type name.
        /// </summary>
        public bool parsenewvalue(KeyValuePair<Restrictiontype, List<string>>restrictionPair, object newvalue, string coretype)
        {
            bool valid = false;
           
            switch (restrictionPair.Key)
            {
                case Restrictiontype.Maxlength:
                    {
                        Restrictions oResR = new Restrictions();
                        valid = oResR.checkMaxLength(newvalue, restrictionPair.Value, coretype);
                    }
                    break;
                case Restrictiontype.Minlength:
                    {
                        Restrictions oResR = new Restrictions();
                        valid = oResR.checkMinLength(newvalue, restrictionPair.Value, coretype);
                    }
                    break;
                case Restrictiontype.MinValue:
                    {
                        Restrictions oResR = new Restrictions();
                        valid = oResR.checkMinValue(newvalue, restrictionPair.Value, coretype);
                    }
                    
                    break;
                case Restrictiontype.MinInclusiveValue:
                    {
                        Restrictions oResR = new Restrictions();
                        valid = oResR.checkMinValue(newvalue, restrictionPair.Value, coretype);
                    }
                    
                    break;
                case Restrictiontype.MinExclusiveValue:
                    {
                        Restrictions oResR = new Restrictions();
                        valid = oResR.checkExcMinValue(newvalue, restrictionPair.Value, coretype);
                    }
                    break;
                case Restrictiontype.MaxExclusiveValue:
                    {
                        Restrictions oResR = new Restrictions();
                        valid = oResR.checkExcMaxValue(newvalue, restrictionPair.Value, coretype);
                    }
                    
                    break;
                case Restrictiontype.MaxInclusiveValue:
                    {
                        Restrictions oResR = new Restrictions();
                        valid = oResR.checkMaxValue(newvalue, restrictionPair.Value, coretype);
                    }
                    
                    break;
                case Restrictiontype.Enumeration:
                    {
                        Restrictions oResR = new Restrictions();
                        valid = oResR.checkEnumValue(newvalue, restrictionPair.Value);
                    }
                    break;
                case Restrictiontype.Totaldigits:
                    {
                        Restrictions oResR = new Restrictions();
                        valid = oResR.checkTotalDigits(newvalue, restrictionPair.Value, coretype);
                    }
                    break;
                case Restrictiontype.Fractiondigits:
                    break;
                case Restrictiontype.Whitespace:
                    break;
            }
            return valid;
        }

        /// <summary>
        /// Has the shape of a ValidationEventHandler, so it can be attached to schema compilation
        /// or validation to show each message to the user.
        /// </summary>
        public static void ShowCompileErrors(object sender, ValidationEventArgs args)
        {
            MessageBox.Show(args.Message);
        }

        /// <summary>
        /// Returns true only when the argument is an element of a complex type whose type namespace
        /// is not matched by the regex below, and some ancestor of this parameter has the same type
        /// name and schema reference. Every other input, including null or a non-element object,
        /// returns false.
        /// </summary>
        public bool IsChildParamSameAsParent(object prt, List<String> schema_urls) {
            // The unescaped dots match any character and the match is unanchored, so any namespace
            // containing that host name, such as the XML Schema namespace, is treated as built in
            // and skipped.
            Regex r = new Regex("www.w3.org", RegexOptions.IgnoreCase);
            string searchtype = "";
            string searchns = "";
            bool circlerefFound = false;
            XmlSchemaElement inprt = prt as XmlSchemaElement;
            XmlSchemaComplexType inprtcmplxtyp = null;
            if (inprt != null) {
                inprtcmplxtyp = inprt.ElementSchemaType as XmlSchemaComplexType;
                if(inprtcmplxtyp != null)
                {
                    // The Length > 1 test also skips the empty namespace that an anonymous type's
                    // name has.
                    if (inprt.SchemaTypeName.Namespace.Length > 1 && r.IsMatch(inprt.SchemaTypeName.Namespace) == false)
                    {
                        searchtype = inprt.SchemaTypeName.Name;
                        searchns = inprt.SchemaTypeName.Namespace;
                        var xsdref = "";
                        // When no location is registered for the namespace, each candidate URL is
                        // compared with a file name built from the namespace's last path segment.
                        // A namespace ending in /types matches a path containing \types.xsd, or
                        // exactly types.xsd. Each match is registered, and a later match replaces
                        // an earlier one in xsdref.
                        if(Schema_Locations.setSchemaRef(inprt.SchemaTypeName.Namespace, ref xsdref) == false)
                        {   foreach(string urlschm in schema_urls)
                            {
                                // Without a '/', LastIndexOf returns -1, so Substring(0) uses the
                                // whole namespace as the file name.
                                int lastindex = inprt.SchemaTypeName.Namespace.LastIndexOf('/');
                                if ( urlschm.Contains("\\" + inprt.SchemaTypeName.Namespace.Substring(lastindex+1) + ".xsd") || (inprt.SchemaTypeName.Namespace.Substring(lastindex + 1) + ".xsd" == urlschm))
                                {
                                    // Found it.
                                    xsdref = urlschm;
                                    Schema_Locations.updateSchemaNsAssoc(inprt.SchemaTypeName.Namespace, xsdref);
                                }
                            }
                        }


                        // The walk starts at the parent, not at this parameter, and needs both the
                        // type name and the schema reference to match. The same type name from
                        // another schema file therefore does not count as a repeat.
                        if (ParentParam != null)
                        {
                            subparam gparent = ParentParam;
                            while(gparent != null)
                            {
                                if( gparent.Type == searchtype && gparent.Xsdref == xsdref) 
                                { 
                                    circlerefFound = true;
                                    break;
                                }
                                gparent = gparent.ParentParam;
                            }
                        }
                    }
                }                
            }
            return circlerefFound;
        }

    }
}
