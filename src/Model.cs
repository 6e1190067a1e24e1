/*
 * Holds one decision model: its options, its constants, series and variables (kept both in typed
 * lists and in one dictionary keyed by id), and the influences between them. Objects and
 * influences reach the model through the XML constructor, the copy constructor, AddObject and the
 * ProcessInfluence state machine. Solve ranks variables by walking the influences, sorts them and
 * executes each one for every option in turn, with the currentOption field as the loop counter.
 * The same state is drawn onto a Graphics surface, written to XML and exported as CSV rows whose
 * cells are spreadsheet formulas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Linq;
using System.Windows.Forms;

namespace Dcide
{
    public class Model : IApplicationData
    {
        /// <summary>
        /// Element names used both when writing XML in CreateXml and when reading it back in
        /// Construct(XmlElement); changing one breaks loading of saved files.
        /// </summary>
        public const string CLASS_NAME = "Model";
        public const string PROPERTY_NAME = "Name";
        public const string PROPERTY_DESCRIPTION = "Description";
        public const string PROPERTY_VERTICLE_ORIENTATION = "VerticleOrientation";
        public const string PROPERTY_OPTION = "Option";

        /// <summary>
        /// Multiplied by the variable count to cap how many times ExecutionOrder may raise one
        /// variable's SolutionOrder, so a cycle of influences cannot loop forever.
        /// </summary>
        private const int MAX_NUM_PUSH_FACTOR = 10;

        private string name;
        private string description;
        private List<String> options;
        /// <summary>
        /// Master index of every placed object by id; constants, series and variables are also held
        /// in their own lists, so adding or copying an object must update both.
        /// </summary>
        private Dictionary<string, GraphicalObject> objects;
        private List<Influence> influences;
        private List<Constant> constants;
        private List<Series> series;
        private List<Variable> variables;
        /// <summary>
        /// The influence being built between the first and second click of a connection; it joins
        /// Influences only once a valid destination is chosen.
        /// </summary>
        private Influence connectingInfluence;
        private ConnectionState connectionState;
        /// <summary>
        /// Option index being solved; Solve uses this field as its loop counter, so after Solve it
        /// equals the option count.
        /// </summary>
        private int currentOption;
        /// <summary>
        /// Static, so the orientation is shared by all models; loading any file overwrites it for
        /// every open model, and Clear does not reset it.
        /// </summary>
        static private bool verticalOrientation = true;

        private int maxExecutionOrder;

        public static readonly string NL = Environment.NewLine;


        public Model()
        {
            Construct();
        }

        public Model(Model o)
        {
            Construct(o);
        }

        public Model(XmlElement element)
        {
            Construct(element);
        }

        /// <summary>
        /// Resets every collection and the connection state to empty; the other constructors call
        /// it first so they start from a blank model.
        /// </summary>
        public void Construct()
        {
            Name = "";
            Description = "";
            Objects = new Dictionary<string, GraphicalObject>();
            constants = new List<Constant>();
            series = new List<Series>();
            variables = new List<Variable>();
            Influences = new List<Influence>();
            Options = new List<string>();
            connectingInfluence = new Influence();
            connectionState = ConnectionState.Idle;
            currentOption = 0;
            maxExecutionOrder = 0;

        }

        /// <summary>
        /// Deep copy: each constant, series and variable is copied and indexed by id, and
        /// influences are rebuilt by looking up their endpoint ids in the new dictionary so they
        /// point at the copies, not the originals. Only objects in the three typed lists are
        /// copied. The copies must be added to Objects before the influence loop, which depends on
        /// them.
        /// </summary>
        public void Construct(Model o)
        {
            Construct();
            Name = o.Name;
            Description = o.Description;
            connectingInfluence = new Influence();
            connectionState = ConnectionState.Idle;

            foreach (Constant c in o.Constants)
            {
                Constant newConstant = (Constant)c.Copy();
                newConstant.Model = this;
                Constants.Add(newConstant);
                Objects.Add(newConstant.Id, newConstant);
            }

            foreach (Series s in o.Series)
            {
                Series newSeries = (Series)s.Copy();
                newSeries.Model = this;
                series.Add(newSeries);
                Objects.Add(newSeries.Id, newSeries);
            }

            foreach (Variable v in o.Variables)
            {
                Variable newVariable = (Variable)v.Copy();
                newVariable.Model = this;
                Variables.Add(newVariable);
                Objects.Add(newVariable.Id, newVariable);
            }

            Influence newInfluence = null;
            foreach (Influence i in o.Influences)
            {
                newInfluence = new Influence();
                newInfluence.Source = Objects[i.Source.Id];
                newInfluence.Destination = Objects[i.Destination.Id];
                Influences.Add(newInfluence);
            }

            foreach (string s in o.Options)
            {
                Options.Add(s);
            }

            currentOption = o.currentOption;
            maxExecutionOrder = o.maxExecutionOrder;

        }

        /// <summary>
        /// Each child element is dispatched by its name; a failure inside one case is swallowed, so
        /// one unreadable element is skipped and the rest still loads. Unknown element names are
        /// ignored.
        /// </summary>
        public void Construct(XmlElement element)
        {
            Construct();
            Influence i = null;
            Constant c = null;
            Series s = null;
            Variable v = null;

            foreach (XmlElement x in element.ChildNodes)
            {
                switch (x.Name)
                {
                    case PROPERTY_NAME:
                        Name = x.InnerText;
                        break;
                    case PROPERTY_DESCRIPTION:
                        Description = x.InnerText;
                        break;
                    case PROPERTY_VERTICLE_ORIENTATION:
                        try
                        {
                            verticalOrientation = Boolean.Parse(x.InnerText);
                        }
                        catch
                        {

                        }
                        break;
                    case PROPERTY_OPTION:
                        // Options are stored in document order, which fixes their column order in
                        // Solve and in BuildCsv.
                        options.Add(x.InnerText);
                        break;
                    case "Constant":
                        try
                        {
                            c = new Constant(x);
                            c.Model = this;
                            Constants.Add(c);
                            Objects.Add(c.Id, c);
                        }
                        catch
                        {

                        }
                        break;
                    case "Series":
                        try
                        {
                            s = new Series(x);
                            s.Model = this;
                            series.Add(s);
                            Objects.Add(s.Id, s);
                        }
                        catch
                        {

                        }
                        break;
                    case "Variable":
                        try
                        {
                            v = new Variable(x);
                            v.Model = this;
                            Variables.Add(v);
                            Objects.Add(v.Id, v);
                        }
                        catch
                        {

                        }
                        break;
                    // Source and Destination hold object ids resolved through Objects, so they
                    // only resolve if the objects were read earlier; CreateXml writes all objects
                    // before any influence, which keeps that order. The influence is added before
                    // its ends are resolved, and dropped again if an id is not found.
                    case "Influence":
                        try
                        {
                            i = new Influence();
                            Influences.Add(i);
                            foreach (XmlElement e in x.ChildNodes)
                            {
                                switch (e.Name)
                                {
                                    case "Source":
                                        try
                                        {
                                            i.Source = Objects[e.InnerText];
                                        }
                                        catch
                                        {

                                        }
                                        break;
                                    case "Destination":
                                        try
                                        {
                                            i.Destination = Objects[e.InnerText];
                                        }
                                        catch
                                        {

                                        }
                                        break;
                                }
                            }
                            if (i.Source == null || i.Destination == null)
                                Influences.Remove(i);
                        }
                        catch
                        {

                        }
                        break;
                }
            }

        }


        public List<Constant> Constants
        {
            get { return constants; }
        }

        public int CurrentOption
        {
            get { return currentOption; }
            set { currentOption = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public List<Influence> Influences
        {
            get { return influences; }
            set { influences = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Dictionary<string, GraphicalObject> Objects
        {
            get { return objects; }
            set { objects = value; }
        }

        public List<string> Options
        {
            get { return options; }
            set { options = value; }
        }

        public List<Series> Series
        {
            get { return series; }
        }

        public List<Variable> Variables
        {
            get { return variables; }
        }

        /// <summary>
        /// Static, so it reads and writes the orientation shared by every model.
        /// </summary>
        public static bool VerticleOrientation
        {
            get { return verticalOrientation; }
            set { verticalOrientation = value; }
        }

        public ConnectionState ConnectionState
        {
            get {return connectionState;}
        }

        public void CreateXml(XmlDocument doc, XmlNode node)
        {

            node.AppendChild(CreateXml(doc));

        }

        /// <summary>
        /// Writes name, description, orientation and options, then every object, then every
        /// influence; influences must come last because loading resolves their endpoint ids against
        /// objects already read.
        /// </summary>
        public XmlElement CreateXml(XmlDocument doc)
        {

            XmlElement node = doc.CreateElement(CLASS_NAME);
            XmlElement m = null;

            m = doc.CreateElement(PROPERTY_NAME);
            m.InnerText = Name;
            node.AppendChild(m);

            m = doc.CreateElement(PROPERTY_DESCRIPTION);
            m.InnerText = Description;
            node.AppendChild(m);

            m = doc.CreateElement(PROPERTY_VERTICLE_ORIENTATION);
            m.InnerText = verticalOrientation.ToString();
            node.AppendChild(m);

            foreach (string option in options)
            {
                m = doc.CreateElement(PROPERTY_OPTION);
                m.InnerText = option;
                node.AppendChild(m);
            }

            foreach (GraphicalObject o in Objects.Values)
            {
                o.CreateXml(doc, node);
            }

            foreach (Influence i in Influences)
            {
                i.BuildXml(doc, node);
            }

            return node;
        }

        /// <summary>
        /// The file written is named after the model rather than the given file name, so renaming
        /// the model in the application also renames the saved file.
        /// </summary>
        public void SaveXml(string fileName)
        {
            XmlDocument doc = new XmlDocument();


            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "", ""));
            doc.AppendChild(CreateXml(doc));

            // Name the file after the model, keeping the extension.
            string ext = Application.GetExtension(fileName);    
            string newFile = Application.ChangeFileName(fileName, Name + "." + ext);


            doc.Save(newFile);
        }

        public void LoadXml(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as DTDs referenced by the file are not
            // fetched while loading.
            doc.XmlResolver = null;
            doc.Load(fileName);

            // The root element follows the XML declaration that SaveXml writes, so it is the
            // document's last child.
            Construct((XmlElement)doc.LastChild);

            // What if the user renamed the file outside of the application?
            // Use the file name for the name instead of the value
            // from the contents.
            Name = Application.GetFilenameWithoutExtension(fileName);



        }

        /// <summary>
        /// Empties the model; the static orientation is left as it was.
        /// </summary>
        public void Clear()
        {
            Construct();
        }

        /// <summary>
        /// Nodes are drawn before influences so arrows lie on top of the boxes. The x and y
        /// arguments are passed only to the rubber-band influence, drawn while a connection is
        /// waiting for its end.
        /// </summary>
        public void Draw(Graphics g, int x, int y)
        {
            if (Objects == null || Influences == null)
                return;



            // Draw nodes.
            foreach (GraphicalObject o in Objects.Values)
            {
                o.Draw(g, this);
            }

            // Draw Influences.
            foreach (Influence i in Influences)
            {
                i.Draw(g);
            }

            // Draw rubber band influence.
            if (connectionState == ConnectionState.WaitingForEnd)
            {
                connectingInfluence.Draw(g, x, y);
            }
        }

        /// <summary>
        /// Draws only what meets the given rectangle, shifting each item by left and top. An
        /// influence is drawn when either end is visible, so an arrow leaving the view is not cut
        /// off at its source.
        /// </summary>
        public void Draw(Graphics g, int left, int top, int width, int height)
        {
            if (Objects == null || Influences == null)
                return;

            Rectangle pr = new Rectangle(left, top, width, height);

            // Draw nodes.
            foreach (GraphicalObject o in Objects.Values)
            {
                if (pr.IntersectsWith(o.Rect))
                {
                    o.Draw(g, this, left, top);
                }
            }

            // Draw Influences.
            foreach (Influence i in Influences)
            {
                if (pr.IntersectsWith(i.Source.Rect) || pr.IntersectsWith(i.Destination.Rect))
                {
                    i.DrawWithOffSet(g, left, top);
                }
            }

        }

        /// <summary>
        /// Places the new object at the top left, then moves it down to the bottom of whichever
        /// object it overlaps until it overlaps none; because it only moves down, the loop ends.
        /// Example: a box at (0,0) with bottom 40 moves the new object to top 40, then any box
        /// there pushes it further. Dictionary.Add throws on a duplicate id before the object is
        /// put in a typed list; other object kinds go only into Objects.
        /// </summary>
        public void AddObject(GraphicalObject o)
        {
            bool ok = false;
            GraphicalObject conflict = null;
            o.Left = 0;
            o.Top = 0;

            do
            {
                conflict = CheckCollision(o);
                ok = (conflict == null);
                if (!ok)
                {
                    o.Top = conflict.Bottom;
                }
            } while (!ok);

            o.Model = this;

            Objects.Add(o.Id, o);
            if (o is Constant)
            {
                constants.Add((Constant)o);
            }
            else
            {
                if (o is Series)
                {
                    series.Add((Series)o);
                }
                else
                {
                    if (o is Variable)
                    {
                        variables.Add((Variable)o);
                    }
                }
            }
        }

        /// <summary>
        /// Tests whether o would overlap any other object if placed at left and top, without moving
        /// it; o itself is skipped so its current position never counts as a collision.
        /// </summary>
        public bool CheckCollision(int left, int top, GraphicalObject o)
        {
            Rectangle target = new Rectangle(left, top, o.Width, o.Height);
            Rectangle r;
            foreach (GraphicalObject g in Objects.Values)
            {
                if (o == g) continue;
                r = new Rectangle(g.Left, g.Top, g.Width, g.Height);
                if (target.IntersectsWith(r))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first overlapping object in dictionary order, or null; AddObject uses the
        /// returned object's Bottom to choose the next position to try.
        /// </summary>
        public GraphicalObject CheckCollision(GraphicalObject o)
        {
            Rectangle target = new Rectangle(o.Left, o.Top, o.Width, o.Height);
            Rectangle r;
            foreach (GraphicalObject g in Objects.Values)
            {
                if (o == g) continue;
                r = new Rectangle(g.Left, g.Top, g.Width, g.Height);
                if (target.IntersectsWith(r))
                {
                    return g;
                }
            }

            return null;
        }

        /// <summary>
        /// Resizes each series to the current option count; BuildCsv reads one series value per
        /// option index, so call this whenever options are added or removed.
        /// </summary>
        public void UpdateOptionsInObjects()
        {
            foreach (Series s in series)
            {
                s.AdjustValues(options.Count);
            }
        }

        /// <summary>
        /// Returns to waiting for a new start, not to Idle, so the user can try another connection
        /// after an illegal one.
        /// </summary>
        public void AbortInfluenceConnection()
        {
            connectionState = ConnectionState.WaitingForStart;
        }

        public void EndInfluenceConnection()
        {
            connectionState = ConnectionState.Idle;
        }

        /// <summary>
        /// Two-click state machine: in WaitingForStart the clicked object becomes the source; in
        /// WaitingForEnd it must be a variable that is not self-referenced, not already influenced
        /// by that source and not the source itself. Each rejection sets AbortedIllegal and returns
        /// a message; success returns an empty string. StartInfluenceConnection must run first,
        /// since Idle and AbortedIllegal fall to the unknown-state case.
        /// </summary>
        public string ProcessInfluence(GraphicalObject obj)
        {
            string errorMsg = "";
            Variable v = null;
            switch (connectionState)
            {
                case ConnectionState.WaitingForStart:
                    connectingInfluence = new Influence();
                    connectingInfluence.Source = obj;
                    connectionState = ConnectionState.WaitingForEnd;
                    break;
                case ConnectionState.WaitingForEnd:
                    if (obj is Variable)
                    {
                        v = (Variable)obj;
                        if (v.SelfReference)
                        {
                            errorMsg = "A self-referenced variable cannot be influenced.";
                            connectionState = ConnectionState.AbortedIllegal;
                            return errorMsg;
                        }
                        foreach (Influence influence in influences)
                        {
                            if (influence.Source.Id == connectingInfluence.Source.Id && influence.Destination.Id == obj.Id)
                            {
                                errorMsg = "There is already an influence between these two objects.";
                                connectionState = ConnectionState.AbortedIllegal;
                                return errorMsg;
                            }
                        }
                        if (connectingInfluence.Source.Id == obj.Id)
                        {
                            errorMsg = "A variable cannot influence itself.  Use the \"self reference\" button in the details instead.";
                            connectionState = ConnectionState.AbortedIllegal;
                            return errorMsg;
                        }
                        // The destination is limited to variables above, which ExecutionOrder
                        // depends on when it casts every destination to Variable.
                        connectingInfluence.Destination = obj;
                        Influences.Add(connectingInfluence);

                        // Create another influence for more connections.
                        connectingInfluence = new Influence();
                        connectionState = ConnectionState.WaitingForStart;
                    }
                    else
                    {
                        errorMsg = "Invalid object to connect to.  You can only connect to a variable.";
                        connectionState = ConnectionState.AbortedIllegal;
                    }
                    break;
                default:
                    errorMsg = "Unknown state.";
                    break;
            }

            return errorMsg;
        }

        public void StartInfluenceConnection()
        {
            connectionState = ConnectionState.WaitingForStart;
        }

        /// <summary>
        /// Steps must run in this order: end nodes seed SolutionOrder, compiling and initializing
        /// prepare each variable for options.Count results, ExecutionOrder ranks them and the sort
        /// applies the ranking. Variables that fail to compile are skipped for every option. One
        /// that fails while executing is reported once, because it is then skipped for the
        /// remaining options. An empty return means no errors.
        /// </summary>
        public string Solve()
        {
            string results = "";

            // Walk through the model and determine the endNodes.
            DetermineEndNodes();


            // Compile each variable.
            foreach (Variable v in Variables)
            {
                v.Compile();
                v.InitializeSolution(options.Count);

            }

            // Determine the order in which the variables should be solved.
            ExecutionOrder();
            // Variables are sorted with their own comparison; the execution loop below runs them
            // in this list order.
            variables.Sort();

            for (currentOption = 0; currentOption < options.Count; currentOption++)
            {
                foreach (Variable v in Variables)
                {
                    if (v.Error)
                    {
                        continue;
                    }

                    v.Execute();
                    if (v.Error)
                    {
                        results += v.ErrorMsg + NL;
                    }
                }
            }

            return results;

        }

        /// <summary>
        /// A variable that is the source of no influence gets SolutionOrder 1; every other variable
        /// starts at 0, meaning unranked. Push counts are cleared so each solve gets the full push
        /// budget.
        /// </summary>
        private void DetermineEndNodes()
        {
            bool notInfluencing;

            foreach (Variable v in Variables)
            {
                notInfluencing = true;
                foreach (Influence i in Influences)
                {
                    if (i.Source.Id == v.Id) notInfluencing = false;
                }

                if (notInfluencing)
                {
                    v.SolutionOrder = 1;
                }
                else
                {
                    v.SolutionOrder = 0;
                }

                v.NumPush = 0;
            }
        }

        /// <summary>
        /// Repeats passes over all influences until one changes nothing. An unranked destination is
        /// ranked from its source, and a ranked source that is not above its destination is pushed
        /// to one above it. Example: A influences B, B influences nothing: B starts at 1, A at 0,
        /// so A is pushed to 2 and the next pass changes nothing. Each push costs the source one of
        /// maxPush pushes, which ends the loop even when influences form a cycle.
        /// </summary>
        private void ExecutionOrder()
        {
            bool change = true;
            Variable source = null;
            Variable destination = null;
            int maxPush = Variables.Count * MAX_NUM_PUSH_FACTOR;

            while (change)
            {
                change = false;
                foreach (Influence i in Influences)
                {
                    // Cast without a check: every destination is assumed to be a Variable.
                    destination = (Variable)i.Destination;
                    if (i.Source is Variable)
                    {

                        source = (Variable)i.Source;
                    }
                    else
                    {
                        source = null;
                    }

                    if (destination.SolutionOrder == 0)
                    {
                        if (source == null)
                        {
                            // A constant or series as source has no rank of its own, so only the
                            // destination is ranked.
                            destination.SolutionOrder = 1;
                        }
                        else
                        {
                            if (source.SolutionOrder == 0)
                            {
                                source.SolutionOrder = 2;
                                destination.SolutionOrder = 1;
                                change = true;
                            }
                            else
                            {
                                source.SolutionOrder = source.SolutionOrder + 1;
                                destination.SolutionOrder = source.SolutionOrder;
                                change = true;
                            }
                        }

                    }
                    else
                    {
                        if (source != null)
                        {
                            if (source.SolutionOrder <= destination.SolutionOrder)
                            {
                                if (source.NumPush < maxPush)
                                {
                                    source.SolutionOrder = destination.SolutionOrder + 1;
                                    source.NumPush = source.NumPush + 1;
                                    change = true;
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Full deep copy through the copy constructor, so editing the duplicate leaves this model
        /// untouched.
        /// </summary>
        public IApplicationData Duplicate()
        {
            return new Model(this);
        }


        /// <summary>
        /// Writes one line per constant, series and variable, in that order, with one column per
        /// option after the name column. The sorts change the order of the model's own lists as
        /// well. The row map gives each id the row it will be written on; for two constants and one
        /// series the rows are 2, 3 and 4, and the first variable is row 5.
        /// </summary>
        public string BuildCsv()
        {
            string result = "";
            Dictionary<string, int> rows = new Dictionary<string, int>();

            int row = 0;

            // Sort in the obvious order.
            constants.Sort();
            series.Sort();
            variables.Sort();

            // Starting row in the CSV file, +1 for old school Lotus 1-2-3.
            row = 2;

            foreach (Constant c in constants)
            {

                rows.Add(c.Id, row++);
            }
            foreach (Series s in series)
            {

                rows.Add(s.Id, row++);
            }

            foreach (Variable v in variables)
            {

                rows.Add(v.Id, row++);
            }

            // Calculate the start of the variable rows.
            row = 2;


            foreach (Constant c in constants)
            {
                if (result.Length > 0) result += Environment.NewLine;
                result += ConvertForCsv(c.Name);
                for (int option = 0; option < options.Count; option++)
                {
                    // A constant has one value, repeated in every option column.
                    result = result + "," + ConvertForCsv(c.ValueAsString());
                }
                row++;
            }

            foreach (Series s in series)
            {
                if (result.Length > 0) result += Environment.NewLine;
                result += ConvertForCsv(s.Name);
                for (int option = 0; option < options.Count; option++)
                {
                    result = result + "," + ConvertForCsv(s.ValueAsString(option));
                }
                row++;
            }

            foreach (Variable v in variables)
            {
                if (result.Length > 0) result += Environment.NewLine;
                result += BuildCsvRow(rows, v, row++);
            }

            return result;
        }

        /// <summary>
        /// Produces the quoted name followed by one formula cell per option, with option 0 in
        /// column B.
        /// </summary>
        public string BuildCsvRow(Dictionary<string, int> rows, Variable variable, int row)
        {
            string result = ConvertForCsv(variable.Name);


            // Start with the name of the variable followed
            // by each option (except starting with B because of the name column).
            for (int option = 0; option < options.Count; option++)
            {
                result += ",";
                result += ConvertForCsv(ConvertEquation(rows, variable, row, option));
            }

            return result;
        }

        /// <summary>
        /// Doubles each quote and wraps the value in quotes, so commas and quotes stay in one cell:
        /// a"b becomes "a""b".
        /// </summary>
        private static string ConvertForCsv(string s)
        {
            string escaped = s.Replace("\"", "\"\"");

            return "\"" + escaped + "\"";

        }

        /// <summary>
        /// Builds a formula by replacing each object id in the equation text with its cell in the
        /// same option column. Example: in column index 2 an id mapped to row 3 becomes D3. A
        /// self-referenced variable takes its initial value in the first option column, and in
        /// later columns its own id becomes the cell one column to the left on its own row, so in
        /// column index 2 on row 5 it becomes C5.
        /// </summary>
        private string ConvertEquation(Dictionary<string, int> rows, Variable variable, int row, int col)
        {

            string result = "=";

            // Self reference, don't reference itself, put the initial value instead.
            if (variable.SelfReference && col == 0)
            {
                result += variable.InitialValue.ToString();
            }
            else
            {
                result += variable.Equation;
            }

            foreach (string k in rows.Keys)
            {
                if (variable.SelfReference && k == variable.Id && col > 0)
                {
                    result = result.Replace(k, IndexToColumn(col - 1) + row.ToString());
                }
                else
                {
                    result = result.Replace(k, IndexToColumn(col) + rows[k].ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// Adds one to skip the name column: option 0 maps to B and option 2 to D. Only one letter
        /// is produced.
        /// </summary>
        private string IndexToColumn(int number)
        {
 
            // CSV is base 1, option list is base 0, +1 for the name column.
            return ((char)('A' + number + 1)).ToString();
        }

    }
}
