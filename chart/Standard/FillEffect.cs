using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
  /// <summary>
  /// Describes how an area is filled: solid colour, gradient, hatch or image, plus the
  /// material colours used by the 3D devices.
  /// </summary>
  [Serializable]
  public class FillEffect : FillEffectBase, ICloneable
  {
    #region Fields

    internal FillEffectType m_Type = FillEffectType.Solid;
    internal Color m_Color = Color.White;
    internal Color m_BeginColor = Color.White;
    internal Color m_EndColor = Color.Black;
    internal LinearGradientMode m_GradientStyle = LinearGradientMode.Horizontal;
    internal int m_nGradientVariant;
    internal Color[] m_AdvancedGradient;
    internal HatchStyle m_HatchStyle = HatchStyle.Horizontal;
    internal Bitmap m_Bitmap;
    internal string m_sImageFileName = "";
    internal ArrayList m_ImageFiltersCollection = new ArrayList();
    internal ImageLayout m_Mapping = ImageLayout.Stretch;
    internal Color m_Ambient = Color.FromArgb( 255, 51, 51, 51 );
    internal Color m_Diffuse = Color.White;
    internal Color m_Emissive = Color.Black;
    internal Color m_Specular = Color.FromArgb( 255, 102, 102, 102 );
    internal float m_fShininess = 32.0f;

    [NonSerialized]
    internal IRebindableParent m_Parent;

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a white solid fill.
    /// </summary>
    public FillEffect()
    {
    }

    /// <summary>
    /// Creates a solid fill of the given colour.
    /// </summary>
    public FillEffect( Color color )
    {
      SetSolidColor( color );
    }

    #endregion

    #region Properties

    /// <summary>
    /// Kind of fill.
    /// </summary>
    public FillEffectType Type
    {
      get { return m_Type; }
      set { m_Type = value; }
    }

    /// <summary>
    /// Colour of a solid fill.
    /// </summary>
    public Color Color
    {
      get { return m_Color; }
      set { m_Color = value; }
    }

    /// <summary>
    /// First colour of a gradient.
    /// </summary>
    public Color BeginColor
    {
      get { return m_BeginColor; }
      set { m_BeginColor = value; }
    }

    /// <summary>
    /// Last colour of a gradient.
    /// </summary>
    public Color EndColor
    {
      get { return m_EndColor; }
      set { m_EndColor = value; }
    }

    /// <summary>
    /// Direction of a gradient.
    /// </summary>
    public LinearGradientMode GradientStyle
    {
      get { return m_GradientStyle; }
      set { m_GradientStyle = value; }
    }

    /// <summary>
    /// Variant of the gradient style.
    /// </summary>
    public int GradientVariant
    {
      get { return m_nGradientVariant; }
      set { m_nGradientVariant = value; }
    }

    /// <summary>
    /// Colours of a gradient with more than two colours (null when unused).
    /// </summary>
    public Color[] AdvancedGradient
    {
      get { return m_AdvancedGradient; }
      set { m_AdvancedGradient = value; }
    }

    /// <summary>
    /// Pattern of a hatch fill.
    /// </summary>
    public HatchStyle HatchStyle
    {
      get { return m_HatchStyle; }
      set { m_HatchStyle = value; }
    }

    /// <summary>
    /// Image of an image fill.
    /// </summary>
    public Bitmap Bitmap
    {
      get { return m_Bitmap; }
      set { m_Bitmap = value; }
    }

    /// <summary>
    /// File the image was loaded from.
    /// </summary>
    public string ImageFileName
    {
      get { return m_sImageFileName; }
      set { m_sImageFileName = value; }
    }

    /// <summary>
    /// Filters applied to the image.
    /// </summary>
    public ArrayList ImageFiltersCollection
    {
      get { return m_ImageFiltersCollection; }
      set { m_ImageFiltersCollection = value; }
    }

    /// <summary>
    /// How the image is mapped onto the filled area.
    /// </summary>
    public ImageLayout Mapping
    {
      get { return m_Mapping; }
      set { m_Mapping = value; }
    }

    /// <summary>
    /// Ambient material colour.
    /// </summary>
    public Color Ambient
    {
      get { return m_Ambient; }
      set { m_Ambient = value; }
    }

    /// <summary>
    /// Diffuse material colour.
    /// </summary>
    public Color Diffuse
    {
      get { return m_Diffuse; }
      set { m_Diffuse = value; }
    }

    /// <summary>
    /// Emissive material colour.
    /// </summary>
    public Color Emissive
    {
      get { return m_Emissive; }
      set { m_Emissive = value; }
    }

    /// <summary>
    /// Specular material colour.
    /// </summary>
    public Color Specular
    {
      get { return m_Specular; }
      set { m_Specular = value; }
    }

    /// <summary>
    /// Shininess of the material (0 to 128).
    /// </summary>
    public float Shininess
    {
      get { return m_fShininess; }
      set { m_fShininess = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Makes the fill a solid fill of the given colour.
    /// </summary>
    public void SetSolidColor( Color color )
    {
      m_Type = FillEffectType.Solid;
      m_Color = color;
      m_Diffuse = color;
    }

    /// <summary>
    /// True when the fill paints nothing (fully transparent colours).
    /// </summary>
    public bool IsTransparent()
    {
      switch( m_Type )
      {
        case FillEffectType.Solid:
          return m_Color.A == 0;

        case FillEffectType.Gradient:
          return m_BeginColor.A == 0 && m_EndColor.A == 0;

        case FillEffectType.Image:
          return m_Bitmap == null;

        default:
          return false;
      }
    }

    /// <summary>
    /// Stores the parent that owns this fill.
    /// </summary>
    public override void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
    }

    /// <summary>
    /// Drops the link to the owning parent.
    /// </summary>
    public override void ClearBackpointers()
    {
      m_Parent = null;
    }

    /// <summary>
    /// Shows the fill effect editor on a copy of this fill; OK copies the edited values into this
    /// fill, which keeps its parent.
    /// </summary>
    public void ShowEditor()
    {
      ObjectForm form = new ObjectForm( true );
      form.m_ObjectIn = this;
      if( form.ShowDialog() == DialogResult.Cancel )
        return;

      IRebindableParent parent = m_Parent;
      foreach( FieldInfo field in typeof( FillEffect ).GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ) )
        field.SetValue( this, field.GetValue( form.m_ObjectOut ) );
      m_Parent = parent;
    }

    /// <summary>
    /// Returns a copy that shares no mutable state with this fill.
    /// </summary>
    public object Clone()
    {
      FillEffect clone = (FillEffect)MemberwiseClone();

      if( m_AdvancedGradient != null )
        clone.m_AdvancedGradient = (Color[])m_AdvancedGradient.Clone();
      if( m_Bitmap != null )
        clone.m_Bitmap = (Bitmap)m_Bitmap.Clone();

      clone.m_ImageFiltersCollection = ( m_ImageFiltersCollection == null ) ? null : (ArrayList)m_ImageFiltersCollection.Clone();

      return clone;
    }

    #endregion
  }
}
