/*
 * Base type for the items placed on a model drawing. It carries an id, name, description,
 * position, value and decimal-place setting, and derives its right and bottom edges from a width
 * and height that Draw recomputes. Draw calls DrawImage, which draws nothing in this class, and
 * then lays out the name and formatted value beside or below the image according to the model's
 * orientation. As a result, hit tests and image export use the size from the last draw. An object
 * is saved as an element named by ClassName, whose children Construct(XmlElement) reads back. The
 * copy constructor shares the owning Model rather than copying it. Static counters hand out
 * clock-seeded ids and increasing indexes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml;

namespace Dcide
{
    /// <summary>
    /// This class defines the graphical object base class.
    /// </summary>
    public class GraphicalObject : IComparable
    {
        // This color is used to select a block.
        public static readonly Color SELECTED_COLOR = System.Drawing.Color.Silver;
        /// <summary>
        /// These brushes are static and shared by every instance. The selected brush colours both
        /// the text of selected objects and the selection outline.
        /// </summary>
        public static readonly SolidBrush SELECTED_BRUSH = new System.Drawing.SolidBrush(SELECTED_COLOR);
        public static readonly SolidBrush TEXT_BRUSH = new System.Drawing.SolidBrush(Color.Black);

        // These properties define the properties to be stored with the class.
        public const string PROPERTY_ID = "Id";
        /// <summary>
        /// These names double as XML element names. CreateXmlElements writes Id, Name, Description,
        /// Left, Top and NumDecimalPos, and Construct(XmlElement) reads those plus Value.
        /// </summary>
        public const string PROPERTY_NAME = "Name";
        public const string PROPERTY_DESCRIPTION = "Description";
        public const string PROPERTY_LEFT = "Left";
        public const string PROPERTY_TOP = "Top";
        public const string PROPERTY_WIDTH = "Width";
        public const string PROPERTY_HEIGHT = "Height";
        public const string PROPERTY_SELECTED = "Selected";
        public const string PROPERTY_ORDER = "Order";
        public const string PROPERTY_VALUE = "Value";
        public const string PROPERTY_NUMDECIMALPOS = "NumDecimalPos";

        // This defines the space between the image and the title.
        public const int TEXT_SPACE = 5;
        public const int TEXT_SIZE = 10;
        public const string TEXT_FONT_NAME = "Courier New";

        // This static member variable is used to create alphabetically increasing names.
        static private int nextIndex = 0;

        // This static member variable allows a function to create a unique id.
        static private long nextId = 0;

        // Define the member variables that define a general nongraphical object.
        private string id;
        private string name;
        private string description;
        private int left;
        private int top;
        /// <summary>
        /// These fields are set only by Draw, so before the first draw they are 0, and Right equals
        /// Left and Bottom equals Top.
        /// </summary>
        internal int width;
        internal int height;
        private bool selected;
        private int order;
        private double value;
        /// <summary>
        /// Setting NumDecimalPos through the property also rebuilds stringFormat, which
        /// ValueAsString uses.
        /// </summary>
        private int numDecimalPos;

        // This is the model component associated with this object.
        private Model model;

        // This is the format string for the output.
        internal string stringFormat;

        // This serves as the default constructor.
        public GraphicalObject()
        {

        }

        // This serves as a copy constructor.
        public GraphicalObject(GraphicalObject o)
        {
            // The copy constructor takes the source's id, so the copy and the original share it.
            Construct(o);
        }

        // This constructs the object from an XML Element.
        public GraphicalObject(XmlElement element)
        {
            // Only the XML reader runs here, not the parameterless Construct. Fields missing from
            // the element stay at their defaults: null strings, zero numbers and a null
            // stringFormat.
            Construct(element);
        }

        // This constructor allows the user to construct a graphical object without coordinates.
        // It is used for simulation inputs.
        public virtual void Construct()
        {
            // Construct this object.
            Name = "";
            // The defaults include two decimal places, which builds the format "{0:0.00}" through
            // the setter.
            Description = "";
            Left = 0;
            Top = 0;
            Selected = false;
            Order = 0;
            Value = 0;
            NumDecimalPos = 2;

            // Generate an id that can uniquely identify an object in case names are changed.
            id = CreateId();
        }

        // This method takes an existing model component and performs a deep copy.
        // This is necessary instead of a cloning because the model should not be cloned.
        public void Construct(GraphicalObject o)
        {
            // Construct this object.
            Construct();

            // Deep copy all of the instance variables.
            Name = o.Name;
            // The property values are copied one by one, while width and height stay 0 until the
            // copy is drawn.
            Description = o.Description;
            Left = o.Left;
            Top = o.Top;
            Selected = o.Selected;
            Order = o.Order;
            Value = o.Value;
            NumDecimalPos = o.NumDecimalPos;
            // The source id overwrites the new one created by Construct(), although that call has
            // still advanced the id counter.
            id = o.id;

            // We aren't making a deep copy of the model because the simulation engine
            // object is still being referenced.  The model is not copied in this class.
            model = o.model;
        }

        // This method takes an existing XML element and allows the component
        // to parse the corresponding data.
        public virtual void Construct(XmlElement element)
        {
            // Child nodes are cast to XmlElement by the foreach, and unrecognised names are
            // skipped. The id is taken verbatim, so an element without Id leaves it null.
            foreach (XmlElement tempElement in element.ChildNodes)
            {
                switch (tempElement.Name)
                {
                    case PROPERTY_ID:
                        id = tempElement.InnerText;
                        break;

                    case PROPERTY_NAME:
                        Name = tempElement.InnerText;
                        break;

                    case PROPERTY_DESCRIPTION:
                        Description = tempElement.InnerText;
                        break;

                    case PROPERTY_LEFT:
                        try
                        {
                            // A value that fails to parse is swallowed and the current value kept.
                            // Int32.Parse and Double.Parse use the current culture.
                            Left = Int32.Parse(tempElement.InnerText);
                        }
                        catch
                        {
                        }
                        break;

                    case PROPERTY_TOP:
                        try
                        {
                            Top = Int32.Parse(tempElement.InnerText);
                        }
                        catch
                        {
                        }
                        break;

                    case PROPERTY_VALUE:
                        try
                        {
                            Value = Double.Parse(tempElement.InnerText);
                        }
                        catch
                        {
                        }
                        break;

                    case PROPERTY_NUMDECIMALPOS:
                        try
                        {
                            // The decimal places go through the setter so that stringFormat is
                            // rebuilt to match.
                            NumDecimalPos = Int32.Parse(tempElement.InnerText);
                        }
                        catch
                        {
                        }
                        break;
                }
            }
        }

        // Define the properties associated with the Node class.
        public string Id { get { return id; } set { id = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string Description { get { return description; } set { description = value; } }
        public int Left { get { return left; } set { left = value; } }
        /// <summary>
        /// Right and Bottom are derived from the size computed by the last Draw.
        /// </summary>
        public int Right { get { return left + width; } }
        public int Top { get { return top; } set { top = value; } }
        public int Bottom { get { return top + height; } }
        /// <summary>
        /// Width and Height can be set only internally, through the fields that Draw updates.
        /// </summary>
        public int Width { get { return width; } } // Read-only.
        public int Height { get { return height; } }
        public bool Selected { get { return selected; } set { selected = value; } }
        /// <summary>
        /// The rectangle reflects the size from the most recent Draw.
        /// </summary>
        public Rectangle Rect { get { return new Rectangle(Left, Top, Width, Height); } }
        public int Order { get { return order; } set { order = value; } }
        public virtual double Value { get { return value; } set { this.value = value; } }
        /// <summary>
        /// The setter builds a numeric format string. For example, 3 gives "{0:0.000}", while 0 or
        /// any negative value gives "{0:0}".
        /// </summary>
        public int NumDecimalPos { get { return numDecimalPos; } set { numDecimalPos = value; stringFormat = "{0:0";
                                                                        if (value > 0)
                                                                        {
                                                                            stringFormat += "."; 
                                                                            for (int i = 0; i < value; i++) 
                                                                                stringFormat += "0"; 
                                                                        }
                                                                        stringFormat += "}";
                                                                        } }
        /// <summary>
        /// The setter is internal, so only this assembly attaches an object to its model. Draw
        /// reads Model and needs it to be non-null.
        /// </summary>
        public Model Model { get { return model; } internal set { model = value; } }

        // Because these images are virtual, we can access their members as
        // read-only properties from virtual read-only properties.
        public virtual int ImageWidth { get { return 0; } } // Read-only.
        public virtual int ImageHeight { get { return 0; } } // Read-only.
        public virtual int ImageHalfWidth { get { return 0; } } // Read-only.
        public virtual int ImageHalfHeight { get { return 0; } } // Read-only.
        /// <summary>
        /// This value names the XML element written by CreateXml.
        /// </summary>
        public virtual string ClassName { get { return "GraphicalObject"; } }

        // This method is used to instruct the class to build the xml
        // element that defines this object.
        public void CreateXml(XmlDocument doc, XmlNode node)
        {
            // Append this element to the passed node.
            node.AppendChild(CreateXml(doc));
        }

        // Define the abstract method that creates the xml elements.
        public virtual void CreateXmlElements(XmlDocument doc, XmlNode node)
        {
            // Create the elements.
            XmlElement tempElement = null;

            // Elements are written in a fixed order. Value is not among them, so it is not
            // restored from a file written by this method.
            tempElement = doc.CreateElement(PROPERTY_ID);
            tempElement.InnerText = Id;
            node.AppendChild(tempElement);

            tempElement = doc.CreateElement(PROPERTY_NAME);
            tempElement.InnerText = Name;
            node.AppendChild(tempElement);

            tempElement = doc.CreateElement(PROPERTY_DESCRIPTION);
            tempElement.InnerText = Description;
            node.AppendChild(tempElement);

            tempElement = doc.CreateElement(PROPERTY_LEFT);
            tempElement.InnerText = Left.ToString();
            node.AppendChild(tempElement);

            tempElement = doc.CreateElement(PROPERTY_TOP);
            tempElement.InnerText = Top.ToString();
            node.AppendChild(tempElement);

            tempElement = doc.CreateElement(PROPERTY_NUMDECIMALPOS);
            tempElement.InnerText = NumDecimalPos.ToString();
            node.AppendChild(tempElement);
        }

        // This method is used to instruct the class to build the xml
        // element that defines this object.
        public XmlElement CreateXml(XmlDocument doc)
        {
            // Create the element for the object.
            XmlElement element = doc.CreateElement(ClassName);

            // Create the header information.
            CreateXmlElements(doc, element);

            // Return the element.
            return element;
        }

        // This method is used to take the object and stream it to disk
        // in xml format.
        public void SaveXml(string fileName)
        {
            // Create the xml document.
            XmlDocument doc = new XmlDocument();
            // The declaration is written with an empty encoding and standalone value before the
            // object element.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "", ""));
            doc.AppendChild(CreateXml(doc));
            doc.Save(fileName);
        }

        // This method is used to allow the user to restore the object from
        // an xml file on disk.
        public void LoadXml(string fileName)
        {
            // Create the xml document and load the component data.
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);

            // Pass the lowest node to the construct for this class.
            // The last child of the document is taken as the object element, which is the root
            // after the declaration.
            Construct((XmlElement)doc.LastChild);
        }

        // This method draws the image on the graphics object.
        public virtual void Draw(System.Drawing.Graphics g, Model component)
        {
            // Draw the graphic.
            Draw(g, component, 0, 0);

            // If this component is selected, then draw a different color.
            if (this.Selected)
            {
                // The outline is drawn with no offset, using the Width and Height that the Draw
                // call above has just recomputed.
                using (System.Drawing.Pen pen = new System.Drawing.Pen(SELECTED_BRUSH, 1))
                    g.DrawRectangle(pen, Left, Top, Width, Height);
            }
        }

        // This method draws the image on the graphics object.
        public virtual void Draw(System.Drawing.Graphics g, Model component, int offSetX, int offSetY)
        {
            // Draw the actual image.
            DrawImage(g, offSetX, offSetY);

            // Set the default values for the size of the strings.
            SizeF s1 = new SizeF(0, 0);
            // The component parameter is not read; orientation comes from the Model property.
            SizeF s2 = new SizeF(0, 0);

            // Draw the name below the image.
            Font drawFont = new Font(GraphicalObject.TEXT_FONT_NAME, TEXT_SIZE);

            // Store the size of the name text.
            s1 = g.MeasureString(Name, drawFont);

            // Store the size of the value text.
            s2 = g.MeasureString(ValueAsString(), drawFont);

            // Setup the brush.
            SolidBrush brush = Selected ? SELECTED_BRUSH : TEXT_BRUSH;
            // The text positions are relative to the graphics origin, shifted by the offsets
            // passed in.
            int x = 0;
            int y = 0;
            int right = 0;
            int maxRight = 0;

            // See if this is a vertical orientation.
            if (Model.VerticleOrientation)
            {
                // Draw the name under the image.
                x = left + ImageWidth + TEXT_SPACE - offSetX;
                // In vertical orientation, the text sits to the right of the image, starting one
                // font height below the top, with the value on the next line. The height is the
                // image height, and the width is the image plus five plus the wider text. An image
                // 32 wide with name text 60 wide and value text 40 wide gives 97.
                y = top + drawFont.Height - offSetY;
                g.DrawString(Name, drawFont, brush, x, y);

                // Draw the value under the name.
                y += drawFont.Height;
                g.DrawString(ValueAsString(), drawFont, brush, x, y);

                // Calculate the size of the block.
                height = ImageHeight;

                // Set the width.
                if (s1.Width > s2.Width)
                    width = ImageWidth + TEXT_SPACE + (int)s1.Width;
                else
                    width = ImageWidth + TEXT_SPACE + (int)s2.Width;
            }
            else
            {
                // Draw the name under the image.
                right = Left + ImageWidth - offSetX;
                // In horizontal orientation, the name is centred under the image and clamped so it
                // does not start left of Left. With Left 100, half-width 16 and name width 60, x =
                // 100 + 16 - 30 = 86, which is clamped to 100.
                x = Left + ImageHalfWidth - (int)(s1.Width / 2) - offSetX;
                if (x < Left - offSetX)
                    x = Left - offSetX;
                
                y = top + ImageHeight + TEXT_SPACE - offSetY;
                g.DrawString(Name, drawFont, brush, x, y);
                // right tracks the farthest text end beyond the image. The height becomes the
                // image height plus five plus two font heights, and the width becomes right -
                // (Left - offSetX).
                maxRight = x + (int)s1.Width;
                if (maxRight > right)
                    right = maxRight;

                // Draw the value under the image.
                x = left + ImageHalfWidth - (int)s2.Width / 2 - offSetX;
                if (x < Left - offSetX)
                    x = Left - offSetX;
                
                // The value is drawn one font height below the name.
                y += drawFont.Height;
                g.DrawString(ValueAsString(), drawFont, brush, x, y);
                maxRight = x + (int)s2.Width;
                if (maxRight > right)
                    right = maxRight;

                // Calculate the size of the block.
                height = ImageHeight + TEXT_SPACE + 2 * drawFont.Height;

                // The width is the same as the image.
                width = right - Left + offSetX;
            }
            drawFont.Dispose();
        }

        // This method draws the image on the graphics object.
        public virtual void DrawImage(System.Drawing.Graphics g)
        {
            // This overload draws the image at offset zero.
            DrawImage(g, 0, 0);
        }

        // This method draws the image on the graphics object.
        public virtual void DrawImage(System.Drawing.Graphics g, int offSetX, int offSetY)
        {

        }

        // This method calculates the size of the object based upon the image size.
        private void CalculateObjectSize()
        {
            // Calculate the object size.
            int w = ImageWidth;
            int h = ImageHeight;
        }

        // Determines if a point is within this block, by using the zoom amount.
        public bool WithinBlock(Point point, float zoomPercent, int horizontalScroll, int verticalScroll)
        {
            // Calculate the correct point.
            int x = (int)((point.X + horizontalScroll) / zoomPercent);
            // The screen point is converted to model coordinates by adding the scroll offsets and
            // dividing by the zoom. For example, at zoom 1.5 with point (150,90) and scroll
            // (0,30), the model point is (100,80). All edges are inclusive.
            int y = (int)((point.Y + verticalScroll) / zoomPercent);

            // Return the calculated within block.
            return x >= Left && x <= Right && y >= Top && y <= Bottom;
        }

        // This determines whether the wire at this point contains this object.
        public bool WireWithin(Point point)
        {
            // Unlike WithinBlock, no zoom or scroll is applied here, so the point must already be
            // in model coordinates.
            return point.X >= Left && point.X <= Right && point.Y >= Top && point.Y <= Bottom;
        }

        // This method determines if a line intersects this object.
        // Currently this only supports vertical or horizontal lines.
        public bool Intersects(Point start, Point end)
        {
            // A line with equal X values is treated as vertical, and any other line as horizontal
            // using start.Y alone. Each line must run from the smaller to the larger coordinate.
            // From (50,0) to (50,200), the line meets an object spanning X 40–60 and Y 100–150.
            if (start.X == end.X)
            {
                if (start.Y <= Bottom && end.Y >= Top)
                    return start.X >= Left && start.X <= Right;
            }
            else
            {
                if (start.X <= Right && end.X >= Left)
                    return start.Y >= Top && start.Y <= Bottom;
            }

            return false;
        }

        // This implements an empty method for displaying a dialog.
        // It returns true if this block is being deleted.
        public virtual bool ShowPropertiesDialog()
        {
            // The base implementation shows nothing and reports that the block is not being
            // deleted.
            return false;
        }

        // This is an implementation of the IComparable interface.
        public virtual int CompareTo(Object obj)
        {
            // Objects are ordered by Name using the culture-sensitive string comparison. obj must
            // be a GraphicalObject, and this object's Name must be non-null.
            return Name.CompareTo(((GraphicalObject)obj).Name);
        }

        // This method creates a unique string that will be used to uniquely
        // identify the symbol.  This method is used to support drag and drop
        // within a treeview.
        public static string CreateId()
        {
            // Build the unique string.
            if (nextId == 0)
                nextId = DateTime.Now.Ticks;

            // The first call seeds the counter from the clock's ticks, and each later call adds
            // one, so ids within a run never repeat. The result has the form "_$" + number + "$_".
            long i = nextId++;
            return "_$" + i + "$_";
        }

        // This method creates an incremental index for use throughout the program.
        static public int CreateIndex()
        {
            // The first index issued is 1, and the counter is shared by all objects.
            return ++nextIndex;
        }

        // This method makes a copy of this object.
        public virtual GraphicalObject Copy()
        {
            // The base class returns null instead of a copy.
            return null;
        }

        // This method returns the value as formatted string.
        public virtual string ValueAsString()
        {
            // This falls back to two decimals when the NumDecimalPos setter never ran, for example
            // when the object was read from XML without that element. Value 3.14159 with three
            // places formats as "3.142", using the current culture.
            if (stringFormat == null)
                stringFormat = "{0:0.00}";

            return String.Format(stringFormat, Value);
        }
    }
}
