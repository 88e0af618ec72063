/*
 * Holds one rule: a comparison operator and value, an action with an ordered list of action
 * properties, and an enabled flag. fromXML fills these from XML after the base class has read its
 * own fields. A static current slot holds one rule shared across the program. setNextName picks
 * the first name of the form rule_00, rule_01 and so on that no translator in piTranslator.list
 * reports as used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace alroVan
{
  public class piRule : piBaseXML
  {
    public const string ITEM_OPERATOR       = "operator";
    public const string ITEM_VALUE          = "value";
    public const string ITEM_ACTION         = "action";
    public const string ITEM_ACTION_PROPERTY= "actionProperty";
    public const string ITEM_ENABLED        = "enabled";

    public const string OP_LESS               = "<";
    public const string OP_LESS_OR_EQUAL      = "<=";
    public const string OP_EQUAL              = "=";
    public const string OP_NOT_EQUAL          = "<>";
    public const string OP_EQUAL_OR_GREATER   = "=>";
    public const string OP_GREATER            = ">";
    public const string OP_IS_DELIMITED       = "IsDelimited";
    public const string OP_NOT_DELIMITED      = "NotDelimited";

    public const string OP_LESS_DESC              = "less than";
    public const string OP_LESS_OR_EQUAL_DESC     = "less than or equal to";
    public const string OP_EQUAL_DESC             = "equal to";
    public const string OP_NOT_EQUAL_DESC         = "not equal to";
    public const string OP_EQUAL_OR_GREATER_DESC  = "greater than or equal to";
    public const string OP_GREATER_DESC           = "greater than";
    public const string OP_IS_DELIMITED_DESC      = "is delimited";
    public const string OP_NOT_DELIMITED_DESC     = "not delimited";

    public const string ACTION_RUN_PROTOCOL       = "Run Protocol";
    public const string ACTION_CREATE_LIST        = "Create List";
    public const string ACTION_SET_ITEM           = "Set Item";
    public const string ACTION_SET_DELIMITED      = "Set delimited";
    public const string ACTION_COPY_ITEM_VAL      = "Copy Item Val";

    /// <summary>
    /// These defaults match OP_EQUAL and ACTION_SET_ITEM; _enabled starts false, so a rule loaded
    /// without an enabled element stays disabled.
    /// </summary>
    private string __operator = "=";
    private bool _enabled;

    private string _value = "";
    private string _action = ACTION_SET_ITEM;

    /// <summary>
    /// fromXML appends one entry per actionProperty element in document order, so each index
    /// follows its element's position in the XML.
    /// </summary>
    public List<string> actionProperties = new List<string>();

    public string _operator
    {
      get
      {
        return __operator;
      }
      set
      {
        __operator = value;
      }
    }

    public string value
    {
      get
      {
        return _value;
      }
      set
      {
        _value = value;
      }
    }

    public string action
    {
      get
      {
        return _action;
      }
      set
      {
        _action = value;
      }
    }

    /// <summary>
    /// Only the upper bound is checked; for example, index 2 with two stored properties returns an
    /// empty string.
    /// </summary>
    public string getActionProperty ( int index )
    {
      if ( index < actionProperties.Count())
        return actionProperties [ index ];
      return "";
    }

    public bool
    enabled
    {
      get
      {
        return _enabled;
      }
      set
      {
        _enabled = value;
      }
    }

    /// <summary>
    /// A program-wide slot not tied to any collection; it reads as null until something assigns it.
    /// </summary>
    private static piRule _current = null;

    public static piRule
    current
    {
      get
      {
        return _current;
      }
      set
      {
        _current = value;
      }
    }

    /// <summary>
    /// Tries numbers from 0 upward, padded to at least two digits (0 gives rule_00, 12 gives
    /// rule_12, 100 gives rule_100). It ends at the first candidate that no translator reports as
    /// used. name is overwritten on every try, so after the loop it holds that free candidate.
    /// </summary>
    public void setNextName()
    {
      int liTest = 0;

      while ( true )
      {
        name = "rule_" + liTest.ToString( "00" );

        bool lbMatch = false;
        // With an empty translator list, rule_00 is taken at once.
        foreach ( piTranslator lt in piTranslator.list )
        {
          if ( lt.ruleNameUsed( name ) )
          {
            lbMatch = true;
            break;
          }
        }

        if ( !lbMatch )
          break;

        liTest++;
      }
    }
    public piRule() : base()
    {

    }

    /// <summary>
    /// Each child element is matched by its name; unknown names are skipped, and a repeated
    /// operator, value, action or enabled element overwrites the earlier one.
    /// </summary>
    public override void fromXML( XmlNode pxn )
    {
      base.fromXML( pxn );

      foreach ( XmlNode xniChild in pxn )
      {
        switch ( xniChild.Name )
        {
          case ITEM_OPERATOR:
            _operator = xniChild.InnerText;
            break;
          case ITEM_VALUE:
            value = xniChild.InnerText;
            break;
          case ITEM_ACTION:
            action = xniChild.InnerText;
            break;
          case ITEM_ACTION_PROPERTY:
            actionProperties.Add ( xniChild.InnerText );
            break;
          case ITEM_ENABLED:
            // Boolean.Parse accepts only true or false, in any case and with surrounding
            // whitespace; other text throws a FormatException, which ends the load.
            enabled = Boolean.Parse ( xniChild.InnerText );
            break;
        }
      }
    }
  }
}
