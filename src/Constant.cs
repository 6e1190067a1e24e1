/*
 * Represents a constant node of the model graph: a GraphicalObject that keeps its value in the
 * base class and adds its own icon, properties dialog, copy and XML output. Each constructor hands
 * off to the matching Construct overload, so an existing object can also be reinitialized in
 * place. The icon and its dimensions are held in static fields shared by every Constant and are
 * loaded lazily by the first DrawImage call, so the Image size properties return 0 until something
 * has been drawn.
 */
using System.Linq;
using System.Xml;

namespace Dcide
  {
  public class Constant : GraphicalObject
    {
    public const string CLASS_NAME = "Constant";

    /// <summary>
    /// Shared by all constants; it stays null until DrawImage first runs, which then fills the size
    /// fields below from it.
    /// </summary>
    static System.Drawing.Image image;
    static int imageWidth;
    static int imageHeight;
    static int imageHalfWidth;
    static int imageHalfHeight;

    #region Construction Methods
    /// <summary>
    /// Default constructor that creates an empty constant. Some of the member variables are not
    /// initialized.
    /// </summary>
    public Constant()
      {
      Construct();
      }



    /// <summary>
    /// Creates a copy of the specified constant/
    /// </summary>
    /// <param name="o">Constant to copy.</param>
    public Constant(Constant o)
      {
      Construct(o);
      }



    /// <summary>
    /// Constructs a constant object with initialized member variables. Typically called when a new
    /// constant node is added to the model graph. Variables not initialized include Value, ImageSet
    /// and graph colors.
    /// </summary>
    /// <param name="model">The reference to the model window.</param>
    public Constant(Model model)
      {
      Construct(model);
      }



    /// <summary>
    /// Creates a new constant object from an XmlElement. This constructor
    /// is called when cut, copying and pasting in the same process.
    /// </summary>
    /// <param name="element">The XmlElement to construct from.</param>
    public Constant(XmlElement element)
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
      // The node size is read straight from the icon resource here, separately from the static
      // size fields, which stay 0 until drawing.
      this.width = Properties.Resources.constant64.Width;
      this.height = Properties.Resources.constant64.Height;
      }



    /// <summary>
    /// Copy construction.
    /// </summary>
    /// <param name="o">Constant to copy.</param>
    public void Construct(Constant o)
      {
      base.Construct(o);
      }



    /// <summary>
    /// Constructs a constant object with initialized member variables. Typically called when a new
    /// node is added to the model graph. Variables not initialized include ImageSet and graph colors.
    /// </summary>
    /// <param name="model">The reference to the model window.</param>
    public void Construct(Model model)
      {
      Construct();
      // The model is assigned after the default reset done by Construct(), so that reset cannot
      // clear it.
      this.Model = model;
      }



    /// <summary>
    /// Creates a new constant object from an XmlElement.  This constructor is called
    /// during the load process.
    /// </summary>
    /// <param name="element">The XmlElement to construct from.</param>
    public override void Construct(XmlElement element)
      {
      // Name and size are reset first, so whatever the base class reads from the element is
      // applied on top of the defaults rather than replaced by them.
      Construct();
      base.Construct(element);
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
      // The base class writes its own elements first; the constant then appends its value as one
      // PROPERTY_VALUE child, in full round-trip form rather than the displayed decimals.
      base.CreateXmlElements(doc, node);
      XmlElement element = null;

      element = doc.CreateElement(PROPERTY_VALUE);
      element.InnerText = this.Value.ToString("R");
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
      // Loads the shared icon once; the half sizes use integer division, so a width of 65 pixels
      // gives a half width of 32.
      if (image == null)
        {
        image = Properties.Resources.constant64;
        imageWidth = image.Width;
        imageHeight = image.Height;
        imageHalfWidth = imageWidth / 2;
        imageHalfHeight = imageHeight / 2;
        }

      // Left and Top are graph coordinates, and subtracting the offsets maps them onto the drawing
      // surface; for example, Left 200 with offSetX 50 draws at x 150.
      g.DrawImage(image, Left - offSetX, Top - offSetY, image.Width, image.Height);
      }


    /// <summary>
    /// Displays a dialog for editing the object's properties.
    /// </summary>
    /// <returns>True is a property was actually changed.</returns>
    override public bool ShowPropertiesDialog()
      {
      using (Windows.ConstantDialog form = new Windows.ConstantDialog(this))
        {
        // Cancel always reports no change; any other result returns the dialog's own Changed flag.
        if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
          return (false);
        else
          return (form.Changed);
        }
      }

    override public GraphicalObject Copy()
      {
      // Goes through the copy constructor, so the result is a new object built from this one's
      // base state.
      return (new Constant(this));
      }
    #endregion Construction Methods
    }
  }
