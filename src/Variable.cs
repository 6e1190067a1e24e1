/*
 * Represents a variable node whose value for each option of the model comes from an equation over
 * other nodes. Compile parses the equation text into tokens, checking operand and operator order
 * and parenthesis balance, then turns them into a postfix execution stack ordered by precedence.
 * Execute evaluates that stack for the model's current option and stores the result in the
 * solution array. InitializeSolution must size that array before Execute runs, and Compile must
 * run before Execute, or Execute returns 0. Error and errorMsg collect problems from both stages,
 * and Value reads and writes the solution entry for the current option.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Dcide
  {
  public class Variable : GraphicalObject
    {
    public static readonly string NL = Environment.NewLine;

    public const string CLASS_NAME = "Variable";
    public const string PROPERTY_INITIALVALUE = "InitialValue";
    public const string PROPERTY_INPUTS = "Inputs";
    public const string PROPERTY_EQUATION = "Equation";
    public const string PROPERTY_SELFREFERENCE = "SelfReference";

    static System.Drawing.Image imageVariable;
    static System.Drawing.Image imageSelfReference;
    static int imageWidth;
    static int imageHeight;
    static int imageHalfWidth;
    static int imageHalfHeight;

    double initialValue;
    List<string> inputs;
    string equation;

    /// <summary>
    /// Set by the parser, Compile and Execute; errorMsg accumulates text and is cleared only by
    /// Compile or by reinitialization.
    /// </summary>
    bool error;
    string errorMsg;

    /// <summary>
    /// Postfix token list built by Compile: null means compilation failed or has not run, and an
    /// empty list means the equation produced no tokens.
    /// </summary>
    List<Token> execStack;
    int solutionOrder;
    int numPush;

    /// <summary>
    /// One result per option, indexed by the model's CurrentOption.
    /// </summary>
    double[] solution;

    // Support for self reference
    bool selfReference;

    #region Construction Methods
    /// <summary>
    /// Default constructor that creates an empty variable. Some of the member variables are 
    /// not initialized.
    /// </summary>
    public Variable()
      {
      Construct();
      }



    /// <summary>
    /// Creates a copy of the specified variable/
    /// </summary>
    /// <param name="o">Variable to copy.</param>
    public Variable(Variable o)
      {
      Construct(o);
      }



    /// <summary>
    /// Constructs a Variable object with initialized member variables. Typically called when a new
    /// variable node is added to the model graph. Variables not initialized include Value, 
    /// ImageSet and graph colors.
    /// </summary>
    /// <param name="inputs">List of inputs for this variable.</param>
    public Variable(List<string> inputs)
      {
      Construct(inputs);
      }



    /// <summary>
    /// Creates a new variable object from an XmlElement. This constructor
    /// is called when cut, copying and pasting in the same process.
    /// </summary>
    /// <param name="element">The XmlElement to construct from.</param>
    public Variable(XmlElement element)
      {
      Construct(element);
      }



    /// <summary>
    /// Default construction.
    /// </summary>
    public override void Construct()
      {
      base.Construct();
      Name = "";
      inputs = new List<string>();
      equation = "";
      initialValue = 0;
      this.width = Properties.Resources.variable64.Width;
      this.height = Properties.Resources.variable64.Height;
      error = false;
      errorMsg = "";
      // With no stack and no solution yet, Execute returns 0 and Value returns initialValue until
      // Compile and InitializeSolution run.
      execStack = null;
      solutionOrder = 0;
      numPush = 0;
      solution = null;
      selfReference = false;
      }



    /// <summary>
    /// Copy construction.
    /// </summary>
    /// <param name="o">Variable to copy.</param>
    public void Construct(Variable o)
      {
      base.Construct(o);
      initialValue = o.initialValue;
      equation = o.equation;
      selfReference = o.selfReference;

      // Inputs and solution are copied element by element, so the copy never shares these
      // collections with the original.
      inputs = new List<string>();
      foreach (string s in o.inputs)
        inputs.Add(s);

      error = o.error;
      errorMsg = o.errorMsg;
      // Exec Stack not used so it is not constructed.
      execStack = null;
      solutionOrder = o.solutionOrder;
      numPush = o.numPush;

      if (o.solution != null)
        {
        solution = new double[o.solution.Length];
        for (int i = 0; i < o.solution.Length; i++)
          solution[i] = o.solution[i];
        }
      else
        solution = null;

      }



    /// <summary>
    /// Constructs a Variable object with initialized member variables. Typically called when a new
    /// node is added to the model graph. Variables not initialized include ImageSet and graph colors.
    /// </summary>
    /// <param name="inputs">List of inputs for this variable.</param>
    public void Construct(List<string> inputs)
      {
      Construct();
      this.inputs = new List<string>();
      foreach (string s in inputs)
        this.inputs.Add(s);
      }



    /// <summary>
    /// Creates a new variable object from an XmlElement.  This constructor is called
    /// during the load process.
    /// </summary>
    /// <param name="element">The XmlElement to construct from.</param>
    public override void Construct(XmlElement element)
      {
      base.Construct(element);

      // Inputs are not read from the element and start empty; only the InitialValue, Equation and
      // SelfReference children are read, and any other child is ignored.
      inputs = new List<string>();
      foreach (XmlElement el in element.ChildNodes)
        {
        switch (el.Name)
          {

          case PROPERTY_INITIALVALUE:
            // A value that fails to parse is ignored and leaves the field as it was.
            try { initialValue = Double.Parse(el.InnerText); }
            catch { }
            break;

          case PROPERTY_EQUATION:
            equation = el.InnerText;
            break;

          case PROPERTY_SELFREFERENCE:
            try { selfReference = bool.Parse(el.InnerText); }
            catch { }
            break;

          default:
            break;
          }
        }

      // Compiled and solved state is cleared, so a loaded variable needs Compile and
      // InitializeSolution before it can be evaluated.
      error = false;
      errorMsg = "";
      execStack = null;
      solutionOrder = 0;
      numPush = 0;
      solution = null;
      }

    override public double Value
      {
      get
        {
        // Falls back to initialValue when no solution exists or the current option lies beyond it,
        // for example option 4 with a three-element solution.
        if ((solution == null) || (this.Model.CurrentOption >= solution.Length))
          return (initialValue);
        return (solution[this.Model.CurrentOption]);
        }

      set
        {
        // When there is no solution entry for the current option, the write goes to the base class
        // value instead.
        if ((solution == null) || (solution.Length == 0))
          base.Value = value;
        else
          if (this.Model.CurrentOption >= solution.Length)
          base.Value = value;
        else
          solution[this.Model.CurrentOption] = value;
        }
      }


    /// <summary>
    /// The list of names of the objects the variable uses as input.
    /// </summary>
    public List<string> Inputs
      {
      get { return (inputs); }
      set { inputs = value; }
      }



    /// <summary>
    /// The equation governing the model.
    /// </summary>
    public string Equation
      {
      get { return (equation); }
      set { equation = value; }
      }



    /// <summary>
    /// Indicates if the value of the variable depends on its value at the previous
    /// time.
    /// </summary>
    public bool SelfReference
      {
      get { return (selfReference); }
      set { selfReference = value; }
      }



    /// <summary>
    /// Indicates if there was an error with the variable.
    /// </summary>
    public bool Error
      {
      get { return (error); }
      set { error = value; }
      }



    /// <summary>
    /// A description of an error if there was an error in the variable.
    /// </summary>
    public string ErrorMsg
      {
      get { return (errorMsg); }
      set { errorMsg = value; }
      }



    /// <summary>
    /// The initial value of the variable.
    /// </summary>
    public double InitialValue
      {
      get { return (initialValue); }
      set { initialValue = value; }
      }



    /// <summary>
    /// The solution ordering.
    /// </summary>
    public int SolutionOrder
      {
      get { return (solutionOrder); }
      set { solutionOrder = value; }
      }



    /// <summary>
    /// How many times ExecutionOrder has raised this variable's SolutionOrder during a solve.
    /// </summary>
    public int NumPush
      {
      get { return (numPush); }
      set { numPush = value; }
      }



    public double[] Solution
      {
      get { return (solution); }
      }



    /// <summary>
    /// The with of the image in pixels.
    /// </summary>
    override public int ImageWidth
      {
      get { return imageWidth; }
      }



    /// <summary>
    /// The height of the image in pixels.
    /// </summary>
    override public int ImageHeight
      {
      get { return imageHeight; }
      }



    /// <summary>
    /// One half the width of the image in pixels.
    /// </summary>
    override public int ImageHalfWidth
      {
      get { return imageHalfWidth; }
      }



    /// <summary>
    /// One half the height of the image in pixels.
    /// </summary>
    override public int ImageHalfHeight
      {
      get { return imageHalfHeight; }
      }



    /// <summary>
    /// The name of the class in string form.
    /// </summary>
    override public string ClassName
      {
      get { return (CLASS_NAME); }
      }



    override public void CreateXmlElements(XmlDocument doc,
      XmlNode node)
      {
      base.CreateXmlElements(doc, node);
      XmlElement element = null;

      element = doc.CreateElement(PROPERTY_INITIALVALUE);
      // Numbers and booleans are written with ToString in the current culture, and the
      // Double.Parse and bool.Parse calls on load read them back under the same culture.
      element.InnerText = this.InitialValue.ToString();
      node.AppendChild(element);

      element = doc.CreateElement(PROPERTY_EQUATION);
      element.InnerText = this.Equation;
      node.AppendChild(element);

      element = doc.CreateElement(PROPERTY_SELFREFERENCE);
      element.InnerText = this.SelfReference.ToString();
      node.AppendChild(element);
      }



    /// <summary>
    /// Draws the image to the graphics object.
    /// </summary>
    /// <param name="g">Graphics object to use.</param>
    /// <param name="offSetX">Image offset in the horizonal direction.</param>
    /// <param name="offSetY">Image offset in the horizonal direction.</param>
    override public void DrawImage(System.Drawing.Graphics g, int offSetX,
      int offSetY)
      {

      // Both icons are loaded together once; all size fields come from the self-reference icon,
      // and whichever icon is chosen is drawn at that size.
      if (imageVariable == null)
        {
        imageVariable = Properties.Resources.variable64;
        imageSelfReference = Properties.Resources.self64;
        imageWidth = imageSelfReference.Width;
        imageHeight = imageSelfReference.Height;
        imageHalfWidth = imageWidth / 2;
        imageHalfHeight = imageHeight / 2;
        }

      g.DrawImage(selfReference ? imageSelfReference : imageVariable,
        Left - offSetX, Top - offSetY, imageSelfReference.Width, imageSelfReference.Height);
      }



    /// <summary>
    /// Makes a copy of the graphical object.
    /// </summary>
    /// <returns>A copy of the graphical object</returns>
    override public GraphicalObject Copy()
      {
      return (new Variable(this));
      }



    /// <summary>
    /// Displays a dialog for editing the object's properties.
    /// </summary>
    /// <returns>True is a property was actually changed.</returns>
    override public bool ShowPropertiesDialog()
      {
      using (Windows.VariableDialog form = new Windows.VariableDialog(this))
        {
        if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
          return (false);
        else
          return (form.Changed);
        }
      }



    /// <summary>
    /// Returns the error flag, so true means the equation could not be compiled; on success the
    /// postfix stack is ready for Execute.
    /// </summary>
    public bool Compile()
      {
      List<Token> tokens = null;
      // Clearing the error state here makes each compile report only its own problems; Execute
      // later appends to the same message.
      error = false;
      errorMsg = "";

      tokens = Parse();
      // The empty-list test comes before the Error test, so an equation such as "(" that yields no
      // tokens but sets an error still gets an empty stack rather than null.
      if (tokens.Count == 0)
        {
        // This is the case where there are no inputs.  The value
        // will be the initial value.  The stack just needs to
        // not have any elements in it.
        execStack = new List<Token>();
        return (error);
        }

      if (Error == true)
        {
        // A null stack makes Execute return 0 without evaluating anything.
        execStack = null;
        return (error);
        }

      CreateExecutionStack(tokens);
      return (error);
      }



    /// <summary>
    /// Converts the infix token list to postfix order with an operator stack: operands go straight
    /// to the output, and each operator first pops every stacked operator whose precedence is at
    /// least its own. Because equal precedence pops, operators of one level group from the left, so
    /// 8-2-1 becomes 8 2 - 1 - and 2^3^2 evaluates as (2^3)^2 = 64. For example, _$a$_+2*3 becomes
    /// a 2 3 * +, and (_$a$_+2)*3, with + at 11, becomes a 2 + 3 *.
    /// </summary>
    private void CreateExecutionStack(List<Token> list)
      {
      List<Token> operators = new List<Token>();
      execStack = new List<Token>();

      foreach (Token t in list)
        {
        if ((t.Type == Token.TOKEN_VARIABLE) || (t.Type == Token.TOKEN_VALUE))
          {
          execStack.Add(t);
          continue;
          }

        while (operators.Count > 0)
          {
          if (operators[operators.Count - 1].Precidence >= t.Precidence)
            {
            execStack.Add(operators[operators.Count - 1]);
            operators.RemoveAt(operators.Count - 1);
            }
          else
            break;
          }
        operators.Add(t);
        }
      // Operators still stacked at the end are emitted from the top down, which puts the
      // highest-precedence ones first.
      while (operators.Count > 0)
        {
        execStack.Add(operators[operators.Count - 1]);
        operators.RemoveAt(operators.Count - 1);
        }
      }



    /// <summary>
    /// Evaluates the postfix stack for the model's current option, stores the result in solution at
    /// that index and returns it; solution must already hold at least CurrentOption + 1 entries.
    /// </summary>
    public double Execute()
      {
      List<Token> stack = new List<Token>();
      if (execStack == null)
        return (0.0);
      // This is hold-over from the veriable initialization process.  The variable
      // was initialized with a stack size of zero, but we cannot have a stack size
      // of zero during execution.  In the cass of a stock with no inputs the value 
      // is the initial value.
      if (execStack.Count == 0)
        // Stocks and other blank valiables use their initial value.
        return (initialValue);

      // A self-referencing variable has no previous option at option 0, so its first entry is
      // fixed at initialValue without evaluating the equation.
      if ((selfReference) && (this.Model.CurrentOption == 0))
        {
        solution[this.Model.CurrentOption] = initialValue;
        return (initialValue);
        }

      try
        {
        // Operands are pushed as tokens, and each binary operator combines the top two, writing
        // the result into the lower token and removing the top one. This changes the Value of
        // tokens that belong to execStack, but each operand's Value is reloaded when it is pushed,
        // so a later run starts fresh. Example: a 2 3 * + with a = 1 pushes 1, 2 and 3; then *
        // leaves 1, 6 and + leaves 7.
        foreach (Token t in execStack)
          {
          switch (t.Type)
            {
            case Token.TOKEN_VALUE:
              // The operand text is parsed again on every run; if parsing fails, the token is
              // still pushed with its previous Value and Error is set.
              try { t.Value = Double.Parse(t.Text); }
              catch (Exception)
                {
                Error = true;
                errorMsg += t.Text + " is an invalid value.";
                }
              stack.Add(t);
              break;

            case Token.TOKEN_VARIABLE:
              // A reference to this variable's own Id reads its result for the previous option, or
              // initialValue at option 0, so option 2 uses solution[1]; any other id reads that
              // node's Value for the current option.
              if (t.Text == Id)
                {
                if (this.Model.CurrentOption == 0)
                  t.Value = this.InitialValue;
                else
                  t.Value = solution[this.Model.CurrentOption - 1];
                }
              else
                t.Value = this.Model.Objects[t.Text].Value;
              stack.Add(t);
              break;

            case Token.TOKEN_ADDITION:
              stack[stack.Count - 2].Value +=
                stack[stack.Count - 1].Value;
              stack.RemoveAt(stack.Count - 1);
              break;

            case Token.TOKEN_SUBTRACTION:
              stack[stack.Count - 2].Value -=
                stack[stack.Count - 1].Value;
              stack.RemoveAt(stack.Count - 1);
              break;

            case Token.TOKEN_MULTIPLICATION:
              stack[stack.Count - 2].Value *=
                stack[stack.Count - 1].Value;
              stack.RemoveAt(stack.Count - 1);
              break;

            case Token.TOKEN_DIVISION:
              // Dividing doubles by zero yields infinity or NaN rather than throwing, so such
              // results are stored as they are.
              stack[stack.Count - 2].Value /=
                stack[stack.Count - 1].Value;
              stack.RemoveAt(stack.Count - 1);
              break;

            case Token.TOKEN_POWER:
              stack[stack.Count - 2].Value =
                Math.Pow(stack[stack.Count - 2].Value,
                stack[stack.Count - 1].Value);
              stack.RemoveAt(stack.Count - 1);
              break;

            case Token.TOKEN_NEGATION:
              // Negation is unary: it flips the sign of the top entry in place and pops nothing.
              stack[stack.Count - 1].Value *= -1.0;
              break;
            }
          }
        // The last remaining entry is the result; a well-formed postfix stack leaves exactly one
        // entry at this point.
        solution[this.Model.CurrentOption] = stack[stack.Count - 1].Value;
        }
      catch (Exception ex)
        {
        // Any exception, such as an operator finding fewer than two entries on the stack, stores 0
        // for this option and appends the exception message.
        Error = true;
        solution[this.Model.CurrentOption] = 0.0;
        errorMsg += "Variable " + Name + " : There was a program exception and the value could not be calculated.  The exception is: "
          + ex.Message + NL;
        }
      return (solution[this.Model.CurrentOption]);
      }



    /// <summary>
    /// Allocates one slot per option, each preset to initialValue, so self-references and Value
    /// reads before evaluation see the initial value; this replaces any earlier solution.
    /// </summary>
    public void InitializeSolution(int numOptions)
      {
      solution = new double[numOptions];
      for (int i = 0; i < solution.Length; i++)
        solution[i] = initialValue;
      }

    /// <summary>
    /// Scans the equation one character at a time. Spaces, operators and parentheses end the
    /// operand being collected in op, which is then added to the list and checked by CheckToken.
    /// Any other character is appended to op. prior holds the last token added and drives the order
    /// checks.
    /// </summary>
    private List<Token> Parse()
      {
      // Each open parenthesis raises the precedence of the operators that follow by 10 and each
      // close lowers it by 10, so nesting is expressed only through precedence and no parenthesis
      // tokens are produced.
      int precidenceBase = 0;
      Token op = null;
      Token prior = null;
      List<Token> tokens = new List<Token>();

      if (equation.Length == 0)
        return (tokens);

      for (int i = 0; i < equation.Length; i++)
        {
        if (equation[i] == ' ')
          {
          if (op != null)
            {
            prior = op;
            tokens.Add(op);
            op = null;
            CheckToken(prior);
            }
          continue;
          }

        if (equation[i] == '+')
          {
          if (op != null)
            {
            prior = op;
            tokens.Add(op);
            op = null;
            CheckToken(prior);
            }

          // An operator right after another operator, such as 2*+3, is reported; at the start of
          // the equation, where prior is null, a leading + is accepted.
          if (prior != null)
            if (prior.Type > Token.TOKEN_VARIABLE)
              {
              Error = true;
              errorMsg += "Illegal use of operators: " + prior.Text + " then "
                + equation[i] + ".  An operand is missing between the operators."
                + NL;
              }
          prior = new Token(equation[i], Token.TOKEN_ADDITION, Token.PRECIDENCE_ADDITION + precidenceBase);
          tokens.Add(prior);
          continue;
          }

        if (equation[i] == '-')
          {
          if (op != null)
            {
            prior = op;
            tokens.Add(op);
            op = null;
            CheckToken(prior);
            }

          // A minus after a number or variable means subtraction; at the start or after an
          // operator it means negation, at precedence 4 plus the base, so 2*-3 parses as 2 times
          // negated 3.
          if ((prior != null) && ((prior.Type == Token.TOKEN_VALUE) ||
            (prior.Type == Token.TOKEN_VARIABLE)))
            prior = new Token(equation[i], Token.TOKEN_SUBTRACTION,
              Token.PRECIDENCE_SUBTRACTION + precidenceBase);
          else
            prior = new Token(equation[i], Token.TOKEN_NEGATION,
              Token.PRECIDENCE_NEGATION + precidenceBase);
          tokens.Add(prior);
          continue;
          }

        if (equation[i] == '*')
          {
          if (op != null)
            {
            prior = op;
            tokens.Add(op);
            op = null;
            CheckToken(prior);
            }

          if (prior != null)
            if (prior.Type > Token.TOKEN_VARIABLE)
              {
              Error = true;
              errorMsg += "Illegal use of operators: " + prior.Text + " then "
                + equation[i] + ".  An operand is missing between the operators."
                + NL;
              }
          prior = new Token(equation[i], Token.TOKEN_MULTIPLICATION,
            Token.PRECIDENCE_MULTIPLICATION + precidenceBase);
          tokens.Add(prior);
          continue;
          }

        if (equation[i] == '/')
          {
          if (op != null)
            {
            prior = op;
            tokens.Add(op);
            op = null;
            CheckToken(prior);
            }

          if (prior != null)
            if (prior.Type > Token.TOKEN_VARIABLE)
              {
              Error = true;
              errorMsg += "Illegal use of operators: " + prior.Text + " then "
                + equation[i] + ".  An operand is missing between the operators."
                + NL;
              }
          prior = new Token(equation[i], Token.TOKEN_DIVISION,
            Token.PRECIDENCE_DIVISION + precidenceBase);
          tokens.Add(prior);
          continue;
          }

        if (equation[i] == '^')
          {
          if (op != null)
            {
            prior = op;
            tokens.Add(op);
            op = null;
            CheckToken(prior);
            }

          if (prior != null)
            if (prior.Type > Token.TOKEN_VARIABLE)
              {
              Error = true;
              errorMsg += "Illegal use of operators: " + prior.Text + " then "
                + equation[i] + ".  An operand is missing between the operators."
                + NL;
              }
          prior = new Token(equation[i], Token.TOKEN_POWER,
            Token.PRECIDENCE_POWER + precidenceBase);
          tokens.Add(prior);
          continue;
          }

        if (equation[i] == '(')
          {
          if (op != null)
            {
            prior = op;
            tokens.Add(op);
            op = null;
            CheckToken(prior);
            }
          precidenceBase += 10;
          continue;
          }

        if (equation[i] == ')')
          {
          if (op != null)
            {
            prior = op;
            tokens.Add(op);
            op = null;
            CheckToken(prior);
            }
          precidenceBase -= 10;
          continue;
          }

        if (op == null)
          {
          op = new Token();
          // The first character decides the operand's kind: '_' starts a variable reference and
          // anything else a number, so letters inside a number are caught only later by
          // CheckToken.
          op.Type = (equation[i] == '_') ? Token.TOKEN_VARIABLE : Token.TOKEN_VALUE;
          }

        // An operand that follows another complete operand with no operator between them, as in 2
        // 3, is reported as a missing operator.
        if (prior != null)
          if (prior.Type <= Token.TOKEN_VARIABLE)
            {
            Error = true;
            errorMsg += "Illegal use of operands: " + prior.Text + " is not followed by an operator."
              + NL;
            }

        op.Text += equation[i].ToString();
        }

      // There was a trailing number or variable name for instance
      // (a + b * 2).
      if (op != null)
        {
        tokens.Add(op);
        CheckToken(op);
        }
      // A positive base means unclosed parentheses and a negative one means extra closing
      // parentheses; for "(2+3" the base ends at 10.
      if (precidenceBase != 0)
        {
        Error = true;
        if (precidenceBase < 0)
          errorMsg += "There are too many close parentheses in the equation." + NL;
        else
          errorMsg += "There are too many open parentheses in the equation." + NL;
        }

      return (tokens);
      }



    /// <summary>
    /// Validates a finished operand: a number must parse as a double, and a variable must start
    /// with _$ and end with $_, as in _$price$_.
    /// </summary>
    private void CheckToken(Token o)
      {
      if (o.Type == Token.TOKEN_VALUE)
        {
        try { o.Value = Double.Parse(o.Text); }
        catch
          {
          Error = true;
          errorMsg += o.Text + " is not a valid number." + NL;
          }
        }
      else
        if (o.Type == Token.TOKEN_VARIABLE)
        if (!o.Text.StartsWith("_$") ||
          !o.Text.EndsWith("$_"))
          {
          Error = true;
          errorMsg += "The text, " + o.Text + ", is not a valid variable." + NL;
          }
      }



    public string InitialValueAsString()
      {
      // stringFormat is set lazily to a two-decimal default, so 3.14159 is shown as 3.14.
      if (stringFormat == null)
        stringFormat = "{0:0.00}";
      return (string.Format(stringFormat, initialValue));
      }

    /// <summary>
    /// The value of the graph object in string form.
    /// </summary>
    /// <returns>String containing the formatted string.</returns>
    override public string ValueAsString()
      {
      // An error takes priority over any value; without a usable solution entry the text gets a
      // prefix, for example "Initial: 5.00".
      if (Error)
        return ("Error");

      if (stringFormat == null)
        stringFormat = "{0:0.00}";

      // If the solution array exists then the current option
      // should be in solution range, but test it just to be
      // sure.
      if ((solution != null) && (this.Model.CurrentOption < solution.Length))
        return (ValueAsString(this.Model.CurrentOption));

      return (String.Format("Initial: " + stringFormat, initialValue));
      }



    /// <summary>
    /// Formats the value into a string.
    /// </summary>
    /// <returns>The formated string.</returns>
    public string ValueAsString(int option)
      {
      // With no solution this hands off to ValueAsString(), which does not call back here when
      // solution is null, so the two overloads do not recurse endlessly.
      if (solution == null)
        return (ValueAsString());

      // An option beyond the solution gives "Error" rather than an exception.
      if (option >= solution.Length)
        return ("Error");

      if (stringFormat == null)
        stringFormat = "{0:0.00}";

      return (String.Format(stringFormat, solution[option]));
      }

    /// <summary>
    /// Orders by SolutionOrder from highest to lowest, then by Name ascending; with orders 2 and 1,
    /// the order-2 variable sorts first. obj must be a Variable, or the cast throws.
    /// </summary>
    public override int CompareTo(object obj)
      {
      Variable a = (Variable)obj;
      int comp = this.SolutionOrder.CompareTo(a.SolutionOrder);
      if (comp == 0)
        return (this.Name.CompareTo(a.Name));
      else
        return (-comp);
      }

    #endregion Construction Methods
    }
  }
