/*
 * Token is the unit of an equation: the parser in Variable builds tokens from equation text,
 * orders them into postfix form by Precidence, and evaluation stores operand values and
 * intermediate results in Value.
 */
using System;

namespace Dcide
  {
  public class Token
    {
    // Precidence levels
    public const int PRECIDENCE_NONE = 0;
    /// <summary>
    /// Higher numbers bind tighter, and addition and subtraction share one level, as do
    /// multiplication and division. The parser adds 10 for each open parenthesis, so a + inside one
    /// pair of parentheses gets 11 and outranks a bare power at 3.
    /// </summary>
    public const int PRECIDENCE_ADDITION = 1;
    public const int PRECIDENCE_SUBTRACTION = 1;
    public const int PRECIDENCE_MULTIPLICATION = 2;
    public const int PRECIDENCE_DIVISION = 2;
    public const int PRECIDENCE_POWER = 3;
    public const int PRECIDENCE_NEGATION = 4;

    // Token Types
    public const int TOKEN_UNDEFINED = 0;
    /// <summary>
    /// Values up to TOKEN_VARIABLE are operands and higher values are operators; Variable's parser
    /// relies on this numeric order when it tests Type with &lt;= and &gt;.
    /// </summary>
    public const int TOKEN_VALUE = 1;
    public const int TOKEN_VARIABLE = 2;
    public const int TOKEN_ADDITION = 3;
    public const int TOKEN_SUBTRACTION = 4;
    public const int TOKEN_MULTIPLICATION = 5;
    public const int TOKEN_DIVISION = 6;
    public const int TOKEN_POWER = 7;
    public const int TOKEN_NEGATION = 8;

    string text;
    int type;
    int precidence;
    /// <summary>
    /// Numeric value of an operand; during evaluation, a binary operator writes its result into the
    /// left operand's token.
    /// </summary>
    double value;

    #region Construction Methods
    public Token()
      {
      Construct();
      }



    public Token(Token o)
      {
      Construct(o);
      }



    public Token(char text, int type, int precidence)
      {
      Construct(text, type, precidence);
      }



    public Token(string text, int type, int precidence)
      {
      Construct(text, type, precidence);
      }



    public void Construct()
      {
      text = "";
      type = TOKEN_UNDEFINED;
      precidence = PRECIDENCE_NONE;
      value = 0;
      }



    public void Construct(Token o)
      {
      text = o.text;
      type = o.type;
      precidence = o.precidence;
      value = o.value;
      }



    public void Construct(char text, int type, int precidence)
      {
      // The char is stored as a one-character string, so '+' becomes "+".
      this.text = text.ToString();
      this.type = type;
      this.precidence = precidence;
      value = 0;
      }



    public void Construct(string text, int type, int precidence)
      {
      this.text = text;
      this.type = type;
      this.precidence = precidence;
      value = 0;
      }
    #endregion Construction Methods



    #region Properties
    public int Precidence
      {
      get { return (precidence); }
      set { precidence = value; }
      }



    public string Text
      {
      get { return (text); }
      set { text = value; }
      }



    public int Type
      {
      get { return (type); }
      set { type = value; }
      }



    public double Value
      {
      get { return (value); }
      set { this.value = value; }
      }
    #endregion Properties
    }
  }
