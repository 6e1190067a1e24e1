/*
 * Represents a series node that stores one number per model option in values; the node's Value
 * reads and writes the entry for the model's CurrentOption. The list is created empty, filled with
 * one zero per option when built for a model, and filled from Value elements when loaded from XML.
 * InitializeValues and AdjustValues can later reset or resize it. Saving writes every entry as a
 * formatted Value element, and copying duplicates the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Dcide
  {
  public class Series : GraphicalObject
    {
    public const string CLASS_NAME = "Series";

    /// <summary>
    /// Shared icon and sizes; the size properties return 0 until the first DrawImage loads the
    /// icon.
    /// </summary>
    static System.Drawing.Image image;
    static int imageWidth;
    static int imageHeight;
    static int imageHalfWidth;
    static int imageHalfHeight;

    // These are the values of the series, one per option.
    List<double> values;

    #region Construction Methods

    /// <summary>
    /// Default constructor that creates an empty series. Some of the member variables are not
    /// initialized.
    /// </summary>
    public Series()
      {
      Construct();
      }



    /// <summary>
    /// Creates a copy of the specified series/
    /// </summary>
    /// <param name="o">Series to copy.</param>
    public Series(Series o)
      {
      Construct(o);
      }



    /// <summary>
    /// Constructs a series object with initialized member variables. Typically called when a new
    /// series node is added to the model graph. Variables not initialized include Value, ImageSet
    /// and graph colors.
    /// </summary>
    /// <param name="model">The reference to the model window.</param>
    public Series(Model model)
      {
      Construct(model);
      }



    /// <summary>
    /// Creates a new series object from an XmlElement. This constructor
    /// is called when cut, copying and pasting in the same process.
    /// </summary>
    /// <param name="element">The XmlElement to construct from.</param>
    public Series(XmlElement element)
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
      Values = new List<double>();
      this.width = Properties.Resources.series64.Width;
      this.height = Properties.Resources.series64.Height;
      }



    /// <summary>
    /// Copy construction.
    /// </summary>
    /// <param name="o">Series to copy.</param>
    public void Construct(Series o)
      {
      base.Construct(o);

      // Values are copied into a new list, so edits to the copy do not reach the original.
      values = new List<double>();
      foreach (double v in o.values)
        values.Add(v);
      }



    /// <summary>
    /// Constructs a series object with initialized member variables. Typically called when a new
    /// node is added to the model graph. Variables not initialized include ImageSet and graph colors.
    /// </summary>
    /// <param name="model">The reference to the model window.</param>
    public void Construct(Model model)
      {
      Construct();
      this.Model = model;
      // Adds one zero per option, so a model with three options gives [0, 0, 0].
      for (int i = 0; i < model.Options.Count; i++)
        Values.Add(0.0);
      }



    /// <summary>
    /// Creates a new series object from an XmlElement.  This constructor is called
    /// during the load process.
    /// </summary>
    /// <param name="element">The XmlElement to construct from.</param>
    public override void Construct(XmlElement element)
      {
      // Resets to the defaults before the base class reads the element; values is then rebuilt
      // from scratch.
      Construct();

      base.Construct(element);

      values = new List<double>();
      // Each Value child is appended in document order; a child whose text does not parse is
      // read as 0, so every value stays at its option's index.
      foreach (XmlElement el in element.ChildNodes)
        {
        switch (el.Name)
          {
          case PROPERTY_VALUE:
            try
              {
              values.Add(Double.Parse(el.InnerText));
              }
            catch { values.Add(0.0); }
            break;


          }
        }
      }



    override public double Value
      {
      get
        {
        // Reads 0 when there is no entry for the current option, for example option 3 with three
        // values.
        if ((values == null) || (this.Model.CurrentOption >= values.Count))
          return (0.0);
        return (values[this.Model.CurrentOption]);
        }

      set
        {
        // Writes go to the base class value when the list has no entry for the current option.
        if ((values == null) || (values.Count == 0))
          base.Value = value;
        else
          if (this.Model.CurrentOption >= values.Count)
          base.Value = value;
        else
          values[this.Model.CurrentOption] = value;
        }
      }



    /// <summary>
    /// The compiled list of values.
    /// </summary>
    public List<double> Values
      {
      get { return (values); }
      set { values = value; }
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

      // Each entry is written in full round-trip form, not in the displayed decimals, so 1.2345
      // loads back as 1.2345.
      for (int i = 0; i < values.Count; i++)
        {
        element = doc.CreateElement(PROPERTY_VALUE);
        element.InnerText = values[i].ToString("R");
        node.AppendChild(element);
        }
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
      // Loads the icon once; the half sizes use integer division.
      if (image == null)
        {
        image = Properties.Resources.series64;
        imageWidth = image.Width;
        imageHeight = image.Height;
        imageHalfWidth = imageWidth / 2;
        imageHalfHeight = imageHeight / 2;
        }

      g.DrawImage(image, Left - offSetX, Top - offSetY, image.Width, image.Height);
      }

    /// <summary>
    /// Makes a copy of the graphical object.
    /// </summary>
    /// <returns>A copy of the graphical object</returns>
    override public GraphicalObject Copy()
      {
      return (new Series(this));
      }



    /// <summary>
    /// Initializes the values to zero.
    /// </summary>
    /// <param name="count">Number of values to have.</param>
    public void InitializeValues(int count)
      {
      // Replaces the list instead of clearing it, so a list obtained earlier from Values keeps its
      // old entries.
      values = new List<double>();
      for (int i = 0; i < count; i++)
        values.Add(0d);
      }



    /// <summary>
    /// Makes the number of values equal to count.
    /// </summary>
    /// <param name="count">Number of values to have.</param>
    public void AdjustValues(int count)
      {
      // Pads with zeros or trims from the end, so existing values keep their indexes: 3 values
      // with count 5 gain two zeros, and 5 values with count 3 lose the last two.
      if (values.Count == count)
        return;

      if (values.Count < count)
        {
        while (values.Count != count)
          values.Add(0d);
        }
      else
        while (values.Count > count)
          values.RemoveAt(values.Count - 1);
      }

    /// <summary>
    /// The value of the graph object in string form.
    /// </summary>
    /// <returns>String containing the formatted string.</returns>
    override public string ValueAsString()
      {
      // Uses the current option as the index.
      return (ValueAsString(this.Model.CurrentOption));
      }



    /// <summary>
    /// Formats the value into a string.
    /// </summary>
    /// <returns>The formated string.</returns>
    public string ValueAsString(int index)
      {
      if (stringFormat == null)
        stringFormat = "{0:0.00}";
      // An index outside the list reads 0, as the Value getter does.
      if ((values == null) || (index >= values.Count))
        return (String.Format(stringFormat, 0.0));
      return (String.Format(stringFormat, Values[index]));
      }



    /// <summary>
    /// Displays a dialog for editing the object's properties.
    /// </summary>
    /// <returns>True is a property was actually changed.</returns>
    override public bool ShowPropertiesDialog()
      {
      using (Windows.SeriesDialog form = new Windows.SeriesDialog(this))
        {
        // Cancel reports no change; otherwise the dialog's Changed flag is returned.
        if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
          return (false);
        else
          return (form.Changed);
        }
      }

    #endregion Construction Methods
    }
  }
