/*
 * Holds the interactive settings of one chart series (cursors, tooltips, URLs, open-in-new-window
 * flags and custom map area attributes) and its legend settings. Each setting has a mode. In the
 * default mode, one value applies to every data point. In the other mode, values come from a
 * DataSeries, indexed by the data point index modulo the list's count, so a short list repeats
 * across the points. Both classes keep a parent and an owning series as non-serialized
 * backpointers, which UpdateBackpointers sets. Code paths that read the owning series need that
 * binding first. SeriesInteractivityConverter decides what the property grid shows for
 * SeriesInteractivity.
 */
namespace Xceed.Chart.Core
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Windows.Forms;

  using Xceed.Chart.GraphicsCore;
  using Xceed.Chart.UIControls;
  using Xceed.Chart.Utilities;

  /// <summary>
  /// Answers the IObjectEventSink queries for a series, each keyed by a data point index nID. The
  /// TypeConverter attribute sends property-grid display through SeriesInteractivityConverter,
  /// which hides the five DataSeries-valued properties. AutoDual gives COM clients a dual class
  /// interface.
  /// </summary>
  [Serializable()]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [TypeConverter(typeof(Xceed.Chart.Core.SeriesInteractivityConverter))]
  public class SeriesInteractivity :
    System.ICloneable, Xceed.Chart.GraphicsCore.IObjectEventSink, Xceed.Chart.Utilities.IRebindable
  {
    /// <summary>
    /// Drops both backpointers. After this, GetServerEventDescription returns an empty string, and
    /// the paths that read m_Series need UpdateBackpointers to be called again.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public void ClearBackpointers()
    {
      m_Parent = null;
      m_Series = null;
    }

    /// <summary>
    /// Builds the copy with ReflectorReplicator and then sets the copy's backpointers from this
    /// object's parent.
    /// </summary>
    public Object Clone()
    {
      ReflectorReplicator Replicator = new ReflectorReplicator();
      SeriesInteractivity nX = (SeriesInteractivity) Replicator.Replicate((object) this);
      // The clone shares this object's parent; without a parent it stays unbound.
      if (m_Parent != null)
        nX.UpdateBackpointers(m_Parent);
      return nX;
    }

    /// <summary>
    /// Asks ReflectorReplicator to create the member objects that serialization does not carry for
    /// this instance.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public void CreateNonSerializedObjects()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.CreateNonSerializedObjects((object) this);
    }

    /// <summary>
    /// True whenever the resolved cursor is anything other than CursorType.Default. This is false
    /// in default mode while DefaultCursor is left at Default, and also false for a per-point entry
    /// that is itself Default.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual bool GetChangeCursor(int nID)
    {
        return this.GetCursorForIndex(nID) != CursorType.Default;
    }

    /// <summary>
    /// Every index of this sink is reported as part of the series area, whatever point it names.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public Xceed.Chart.GraphicsCore.ChartElement GetChartElement()
    {
      return ChartElement.SeriesArea;
    }

    /// <summary>
    /// Maps the resolved CursorType to the matching Windows Forms cursor. A value not listed among
    /// the cases falls through to the final return and yields null.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual Cursor GetCursor(int nID)
    {
      switch (this.GetCursorForIndex(nID))
      {
        case CursorType.Default:
          return System.Windows.Forms.Cursors.Default;

        case CursorType.AppStarting:
          return System.Windows.Forms.Cursors.AppStarting;

        case CursorType.Arrow:
          return System.Windows.Forms.Cursors.Arrow;

        case CursorType.Cross:
          return System.Windows.Forms.Cursors.Cross;

        case CursorType.Hand:
          return System.Windows.Forms.Cursors.Hand;

        case CursorType.Help:
          return System.Windows.Forms.Cursors.Help;

        case CursorType.HSplit:
          return System.Windows.Forms.Cursors.HSplit;

        case CursorType.IBeam:
          return System.Windows.Forms.Cursors.IBeam;

        case CursorType.No:
          return System.Windows.Forms.Cursors.No;

        case CursorType.NoMove2D:
          return System.Windows.Forms.Cursors.NoMove2D;

        case CursorType.NoMoveHoriz:
          return System.Windows.Forms.Cursors.NoMoveHoriz;

        case CursorType.NoMoveVert:
          return System.Windows.Forms.Cursors.NoMoveVert;

        case CursorType.PanEast:
          return System.Windows.Forms.Cursors.PanEast;

        case CursorType.PanNE:
          return System.Windows.Forms.Cursors.PanNE;

        case CursorType.PanNorth:
          return System.Windows.Forms.Cursors.PanNorth;

        case CursorType.PanNW:
          return System.Windows.Forms.Cursors.PanNW;

        case CursorType.PanSE:
          return System.Windows.Forms.Cursors.PanSE;

        case CursorType.PanSouth:
          return System.Windows.Forms.Cursors.PanSouth;

        case CursorType.PanSW:
          return System.Windows.Forms.Cursors.PanSW;

        case CursorType.PanWest:
          return System.Windows.Forms.Cursors.PanWest;

        case CursorType.SizeAll:
          return System.Windows.Forms.Cursors.SizeAll;

        case CursorType.SizeNESW:
          return System.Windows.Forms.Cursors.SizeNESW;

        case CursorType.SizeNS:
          return System.Windows.Forms.Cursors.SizeNS;

        case CursorType.SizeNWSE:
          return System.Windows.Forms.Cursors.SizeNWSE;

        case CursorType.SizeWE:
          return System.Windows.Forms.Cursors.SizeWE;

        case CursorType.UpArrow:
          return System.Windows.Forms.Cursors.UpArrow;

        case CursorType.VSplit:
          return System.Windows.Forms.Cursors.VSplit;

        case CursorType.WaitCursor:
          return System.Windows.Forms.Cursors.WaitCursor;
      }	
      return null;
    }

    /// <summary>
    /// Resolves the cursor for one data point. DefaultCursor mode and an empty per-point list both
    /// return DefaultCursor. Otherwise the list wraps: with 3 cursors, index 7 reads entry 7 % 3 =
    /// 1. A negative index gives a negative remainder, because C# keeps the sign of the dividend.
    /// </summary>
    internal CursorType GetCursorForIndex(int nIndex)
    {
      if (m_CursorMode == SeriesCursorMode.DefaultCursor)
        return m_DefaultCursor;

      if (m_Cursors.Count == 0)
        return m_DefaultCursor;
      return (CursorType) m_Cursors[nIndex % m_Cursors.Count];
    }

    /// <summary>
    /// Returns the resolved cursor as its underlying int value.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual int GetCursorType(int nID)
    {
        return (int) this.GetCursorForIndex(nID);
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual String GetCustomMapAreaAttributes(int nID)
    {
        // Resolution is done entirely by GetCustomMapAreaAttributesForIndex.
        return this.GetCustomMapAreaAttributesForIndex(nID);
    }

    /// <summary>
    /// Same wrapping rule as the cursors, except that an empty per-point list yields an empty
    /// string rather than the default attributes. For example, with 2 entries, index 5 reads entry
    /// 1.
    /// </summary>
    internal string GetCustomMapAreaAttributesForIndex(int nIndex)
    {
      if (m_CustomMapAreaAttributesMode == SeriesCustomMapAreaAttributesMode.DefaultCustomMapAreaAttributes)
        return m_sDefaultCustomMapAreaAttributes;
      if (m_CustomMapAreaAttributes.Count == 0)
        return "";

      return (string) m_CustomMapAreaAttributes[nIndex % m_CustomMapAreaAttributes.Count];
    }

    /// <summary>
    /// Describes a hit on one point. It records the owning series, the series-area element, and a
    /// three-part index path: the chart's position in its chart collection, the series' position in
    /// its series collection, then nID. It reads m_Series directly, so the backpointers must
    /// already be set.
    /// </summary>
    public virtual void GetObjectDescription( Int32 nID, ref Xceed.Chart.GraphicsCore.ObjectDescription objectDescription)
    {
      objectDescription.m_Object = this.m_Series;
      objectDescription.m_nChartElement = Xceed.Chart.GraphicsCore.ChartElement.SeriesArea;
      objectDescription.m_arrIndices = new int[] { this.m_Series.m_Chart.m_ChartCollection.IndexOf(this.m_Series.m_Chart),
                                                   this.m_Series.m_SeriesCollection.IndexOf(this.m_Series),nID};
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual bool GetOpenInNewWindow(int nID)
    {
        // Resolution is done entirely by GetOpenInNewWindowForIndex.
        return this.GetOpenInNewWindowForIndex(nID);
    }

    /// <summary>
    /// Default mode and an empty flag list both fall back to DefaultOpenInNewWindow, which starts
    /// as true. Otherwise entry nIndex % count is read and cast to bool.
    /// </summary>
    internal bool GetOpenInNewWindowForIndex(int nIndex)
    {
      if (m_OpenInNewWindowMode == SeriesOpenInNewWindowMode.DefaultOpenInNewWindow)
        return m_bDefaultOpenInNewWindow;
      if (m_OpenInNewWindow.Count == 0)
        return m_bDefaultOpenInNewWindow;

      return (bool) m_OpenInNewWindow[nIndex % m_OpenInNewWindow.Count];
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public IRebindableParent GetParent()
    {
      return m_Parent;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual string GetServerEventDescription(int nID)
    {
      if (m_Series == null)
        return "";

      System.Text.StringBuilder	strBuilder = new System.Text.StringBuilder();	
      strBuilder.Append("<DataItem> <parameter value = \"");
      // The "{0:}" format has an empty format specifier, so the integer is written in its default
      // form.
      strBuilder.AppendFormat("{0:}",(int) m_Series.m_Chart.m_ChartCollection.IndexOf(m_Series.m_Chart) );
      strBuilder.Append("\"/> <parameter value = \"");
      strBuilder.AppendFormat("{0:}",(int) m_Series.m_SeriesCollection.IndexOf(m_Series) );
      strBuilder.Append("\"/> <parameter value = \"");
      // The closing quote is appended together with nID here, and the following Append supplies
      // the "/>" that ends this third element.
      strBuilder.AppendFormat("{0:}\"",(int) nID );
      strBuilder.Append("/>  </DataItem>");

      return strBuilder.ToString();
    }

    /// <summary>
    /// In DefaultTooltipFormat mode, the owning series formats TooltipFormat for this point, so
    /// this path needs m_Series to be bound. In the other mode, tooltips wrap over the list, and an
    /// empty list yields an empty string.
    /// </summary>
    internal string GetTooltipForIndex(int nIndex)
    {
        if (this.m_TooltipMode == SeriesTooltipMode.DefaultTooltipFormat)
            return m_Series.GetFormattedString(nIndex, m_sTooltipFormat);
        if (m_Tooltips.Count == 0)
            return "";

        return (string)m_Tooltips[nIndex % m_Tooltips.Count];
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual string GetTooltipText(int nID)
    {
        return this.GetTooltipForIndex(nID);
    }

    /// <summary>
    /// Returns the number taken from UniqueNumberCounter when this object was constructed.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual int GetUniqueNumber()
    {
      return m_nUniqueNumber;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual string GetURL(int nID)
    {
        return this.GetURLForIndex(nID);
    }

    /// <summary>
    /// Default mode and an empty URL list both return DefaultURL, which starts empty. Otherwise the
    /// list wraps, as the cursors do.
    /// </summary>
    internal string GetURLForIndex(int nIndex)
    {
        if (m_URLMode == SeriesURLMode.DefaultURL)
            return m_sDefaultURL;
        if (m_URLs.Count == 0)
            return m_sDefaultURL;

        return (string)m_URLs[nIndex % m_URLs.Count];
    }

    /// <summary>
    /// Sets only the parent. Unlike UpdateBackpointers, it leaves m_Series as it was.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public void SetParent(IRebindableParent parent)
    {
      m_Parent = parent;
    }

    /// <summary>
    /// Binds to a parent and obtains the owning series through the parent's ConvertTo. The parent
    /// is dereferenced, so it must not be null.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public void UpdateBackpointers(IRebindableParent parent)
    {
      m_Parent = parent;
      m_Series = (SeriesBase) m_Parent.ConvertTo(typeof(SeriesBase));
    }

    // keep at the end
    internal bool m_bDefaultOpenInNewWindow = true;
    /// <summary>
    /// The per-point lists are consulted only when their matching mode is not the default one. Each
    /// is indexed modulo its own count, so the lists can differ in length from each other and from
    /// the series data.
    /// </summary>
    internal DataSeries m_Cursors = new DataSeries(DataSeriesType.CursorType,"Cursor",DataSeriesMask.Cursors);
    internal DataSeries m_CustomMapAreaAttributes = new DataSeries(DataSeriesType.String,"Custom Map Area Attributes",DataSeriesMask.CustomMapAreaAttributes);
    internal SeriesCursorMode m_CursorMode;
    internal SeriesCustomMapAreaAttributesMode m_CustomMapAreaAttributesMode;
    internal CursorType m_DefaultCursor;
    /// <summary>
    /// Initialized when each instance is constructed, taking the counter's next number.
    /// </summary>
    internal int m_nUniqueNumber = UniqueNumberCounter.GetNextUniqueNumber();
    internal SeriesOpenInNewWindowMode m_OpenInNewWindowMode;
    internal DataSeries m_OpenInNewWindow = new DataSeries(DataSeriesType.Bool,"Open In New Window",DataSeriesMask.OpenInNewWindow);
    /// <summary>
    /// The parent and the series are both NonSerialized, so after deserialization they stay null
    /// until UpdateBackpointers runs.
    /// </summary>
    [NonSerialized()] internal IRebindableParent m_Parent;
    internal string m_sDefaultCustomMapAreaAttributes = "";
    internal string m_sDefaultURL = "";
    internal string m_sTooltipFormat = "";
    [NonSerialized()] internal SeriesBase m_Series;
    internal Xceed.Chart.Core.SeriesTooltipMode m_TooltipMode;
    internal DataSeries m_Tooltips = new DataSeries(DataSeriesType.String, "Tooltip", DataSeriesMask.Tooltips);
    internal SeriesURLMode m_URLMode;
    internal DataSeries m_URLs = new DataSeries (DataSeriesType.String, "URL", DataSeriesMask.URLs);


        #region SeriesInteractivity Properties

        /// <summary>
        /// Controls the urls mode.
        /// </summary>
        [Category("URLs")]
        [Description("Controls the urls mode.")]
        [DefaultValue(Xceed.Chart.Core.SeriesURLMode.DefaultURL)]
        public Xceed.Chart.Core.SeriesURLMode URLMode
        {
            get { return this.m_URLMode; }
            set { this.m_URLMode = value; }
        }

        /// <summary>
        /// Controls the mode in which OpenInNewWindow flags are assigned to the data points of the series
        /// </summary>
        [Category("URLs")]
        [Description("Controls the mode in which OpenInNewWindow flags are assigned to the data points of the series")]
        [DefaultValue(Xceed.Chart.Core.SeriesOpenInNewWindowMode.DefaultOpenInNewWindow)]
        public Xceed.Chart.Core.SeriesOpenInNewWindowMode OpenInNewWindowMode
        {
            get { return this.m_OpenInNewWindowMode; }
            set { this.m_OpenInNewWindowMode = value; }
        }

        /// <summary>
        /// Controls the cursors mode.
        /// </summary>
        [Category("Cursors")]
        [Description("Controls the cursors mode.")]
        [DefaultValue(Xceed.Chart.Core.SeriesCursorMode.DefaultCursor)]
        public Xceed.Chart.Core.SeriesCursorMode CursorMode
        {
            get { return this.m_CursorMode; }
            set { this.m_CursorMode = value; }
        }

        /// <summary>
        /// data series containing the data points cursors
        /// </summary>
        [Description("data series containing the data points cursors")]
        [Category("Data Series")]
        public Xceed.Chart.Core.DataSeries Cursors
        {
            get { return this.m_Cursors; }
            // Hands the replacement to DataSeries.ReplaceDataSeries along with the current parent.
            // The replicator then re-runs backpointer updates across this object, so the newly
            // assigned list is bound to the same parent as everything else. The other four
            // DataSeries setters follow this same two-step order.
            set
            {
                DataSeries.ReplaceDataSeries(m_Parent, ref m_Cursors, value);
                ReflectorReplicator Replicator = new ReflectorReplicator();
                // Passes m_Parent as it stands, so on an unbound object the rebinding uses a null
                // parent.
                Replicator.UpdateBackpointers((object)this, this.m_Parent);
            }
        }

        /// <summary>
        /// Controls the Custom Map Area Script mode.
        /// </summary>
        [Category("Custom Image Map Attributes")]
        [Description("Controls the Custom Map Area Script mode.")]
        [DefaultValue(Xceed.Chart.Core.SeriesCustomMapAreaAttributesMode.DefaultCustomMapAreaAttributes)]
        public Xceed.Chart.Core.SeriesCustomMapAreaAttributesMode CustomMapAreaAttributesMode
        {
            get { return this.m_CustomMapAreaAttributesMode; }
            set { this.m_CustomMapAreaAttributesMode = value; }
        }

        /// <summary>
        /// Specifies the default series cursor
        /// </summary>
        [Category("Cursors")]
        [Description("Specifies the default series cursor")]
        [DefaultValue(Xceed.Chart.GraphicsCore.CursorType.Default)]
        public Xceed.Chart.GraphicsCore.CursorType DefaultCursor
        {
            get { return this.m_DefaultCursor; }
            set { this.m_DefaultCursor = value; }
        }

        /// <summary>
        /// Specifies the default cusom image map area attributes applied to the serie data items.
        /// </summary>
        [Category("Custom Image Map Attributes")]
        [Description("Specifies the default cusom image map area attributes applied to the serie data items.")]
        public String DefaultCustomMapAttributes
        {
            get { return this.m_sDefaultCustomMapAreaAttributes; }
            set { this.m_sDefaultCustomMapAreaAttributes = value; }
        }

        /// <summary>
        /// Specifies the default OpenInNewWindow flag.
        /// </summary>
        [Category("URLs")]
        [Description("Specifies the default OpenInNewWindow flag.")]
        [DefaultValue(true)]
        public bool DefaultOpenInNewWindow
        {
            get { return this.m_bDefaultOpenInNewWindow; }
            set { this.m_bDefaultOpenInNewWindow = value; }
        }

        /// <summary>
        /// Specifies the default URL
        /// </summary>
        [Category("URLs")]
        [Description("Specifies the default URL")]
        public String DefaultURL
        {
            get { return this.m_sDefaultURL; }
            set { this.m_sDefaultURL = value; }
        }

        /// <summary>
        /// data series containing boolean values specifing whether the referenced urls must be opened in new windows
        /// </summary>
        [Description("data series containing boolean values specifing whether the referenced urls must be opened in new windows")]
        [Category("Data Series")]
        public Xceed.Chart.Core.DataSeries OpenInNewWindow
        {
            get { return this.m_OpenInNewWindow; }
            set
            {
                DataSeries.ReplaceDataSeries(m_Parent, ref m_OpenInNewWindow, value);
                ReflectorReplicator Replicator = new ReflectorReplicator();
                Replicator.UpdateBackpointers((object)this, this.m_Parent);
            }
        }

        /// <summary>
        /// Specifies the tootips format
        /// </summary>
        [Category("Tooltips")]
        [Description("Specifies the tootips format")]
        public String TooltipFormat
        {
            get { return this.m_sTooltipFormat; }
            set { this.m_sTooltipFormat = value; }
        }

        /// <summary>
        /// Controls the tooptips mode.
        /// </summary>
        [Category("Tooltips")]
        [Description("Controls the tooptips mode.")]
        [DefaultValue(Xceed.Chart.Core.SeriesTooltipMode.DefaultTooltipFormat)]
        public Xceed.Chart.Core.SeriesTooltipMode TooltipMode
        {
            get { return this.m_TooltipMode; }
            set { this.m_TooltipMode = value; }
        }

        /// <summary>
        /// data series containing the data points tooltips
        /// </summary>
        [Description("data series containing the data points tooltips")]
        [Category("Data Series")]
        public Xceed.Chart.Core.DataSeries Tooltips
        {
            get { return this.m_Tooltips; }
            set
            {
                DataSeries.ReplaceDataSeries(m_Parent, ref m_Tooltips, value);
                ReflectorReplicator Replicator = new ReflectorReplicator();
                Replicator.UpdateBackpointers((object)this, this.m_Parent);
            }
        }

        /// <summary>
        /// data series containing the data points URLs
        /// </summary>
        [Description("data series containing the data points URLs")]
        [Category("Data Series")]
        public Xceed.Chart.Core.DataSeries URLs
        {
            get
            {
                return this.m_URLs;
            }
            set
            {
                DataSeries.ReplaceDataSeries(m_Parent, ref m_URLs, value);
                ReflectorReplicator Replicator = new ReflectorReplicator();
                Replicator.UpdateBackpointers((object)this, this.m_Parent);
            }
        }

        /// <summary>
        /// Gives you access to the data series containing the custom image map attributes.
        /// </summary>
        [Category("Custom Image Map Attributes")]
        [Description("Gives you access to the data series containing the custom image map attributes.")]
        public DataSeries CustomMapAreaAttributes
        {
            get
            {
                return this.m_CustomMapAreaAttributes;
            }
            set
            {
                DataSeries.ReplaceDataSeries(m_Parent, ref m_CustomMapAreaAttributes, value);
                ReflectorReplicator Replicator = new ReflectorReplicator();
                Replicator.UpdateBackpointers((object)this, this.m_Parent);
            }
        }

        #endregion
    }

  /// <summary>
  /// Property-grid converter for SeriesInteractivity. It expands the object into sub-properties but
  /// leaves out every property in the "Data Series" category.
  /// </summary>
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class SeriesInteractivityConverter : ExpandableObjectConverter
  {
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
      // With no designer context or no instance, it returns null, so no sub-properties are listed.
      if (context == null || value == null)
        return null;
      // Starts from the browsable properties only. The loop then keeps each one that lacks the
      // "Data Series" category, leaving modes, defaults and formats visible while the per-point
      // lists stay reachable only from code.
      PropertyDescriptorCollection originalProperties = TypeDescriptor.GetProperties(value,new Attribute[] { new BrowsableAttribute(true) });
      PropertyDescriptorCollection visibleProperties = new PropertyDescriptorCollection(null);	
      for (int nI =0;nI < originalProperties.Count;nI++)
      {
        try
        {
          PropertyDescriptor currentProperty = originalProperties[nI];
          if (!currentProperty.Attributes.Contains(new CategoryAttribute("Data Series")))
            visibleProperties.Add(currentProperty);
        }
        catch(Exception e)
        {
          // A property whose attributes cannot be read is reported in a message box and left out,
          // and the loop goes on with the next one.
          MessageBox.Show(e.Message);
        }
      }
      return visibleProperties;
    }

    /// <summary>
    /// Tells the designer that this object always offers sub-properties.
    /// </summary>
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }
  }

  /// <summary>
  /// Legend settings for a series: the mode and a per-point format string. It uses the same
  /// backpointer and cloning pattern as SeriesInteractivity. Display uses the plain
  /// ExpandableObjectConverter, so nothing is filtered from the grid.
  /// </summary>
  [Serializable()]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SeriesLegend:
    System.ICloneable,
    IRebindable
    {
    /// <summary>
    /// Backpointers are NonSerialized and set by UpdateBackpointers after cloning or loading.
    /// </summary>
    [NonSerialized()] internal IRebindableParent m_Parent;
    [NonSerialized()] internal SeriesBase m_Series;
    /// <summary>
    /// Mode starts as Series. Format has no initializer, so it is null until set.
    /// </summary>
    internal SeriesLegendMode m_Mode = SeriesLegendMode.Series;
    internal String m_sFormat;

      // IRebindable interface
      [EditorBrowsable( EditorBrowsableState.Never )]
      public void ClearBackpointers()
      {
        // Both backpointers are dropped together. UpdateBackpointers restores them.
        this.m_Parent = null;
        this.m_Series = null;
      }

      public object Clone()
      {
        // The copy is made by ReflectorReplicator. Its backpointers are then taken from this
        // object's parent when one is set.
        ReflectorReplicator replicator = new ReflectorReplicator();	
        SeriesLegend series = (SeriesLegend) replicator.Replicate( this );
        if( this.m_Parent != null )
          series.UpdateBackpointers( this.m_Parent );
        return( series );
      }

      // IRebindable interface
      [EditorBrowsable( EditorBrowsableState.Never )]
      public void CreateNonSerializedObjects()
      {
        // Delegates to ReflectorReplicator to create the member objects that serialization does
        // not carry.
        ReflectorReplicator replicator = new ReflectorReplicator();	
        replicator.CreateNonSerializedObjects( this );
      }

      // IRebindable interface
      [EditorBrowsable( EditorBrowsableState.Never )]
      public IRebindableParent GetParent()
      {
        return this.m_Parent;
      }

      // IRebindable interface
      [EditorBrowsable( EditorBrowsableState.Never )]
      public void SetParent( IRebindableParent parent )
      {
        // Sets only the parent. m_Series is left as it was.
        this.m_Parent = parent;
      }

      // IRebindable interface
      [EditorBrowsable( EditorBrowsableState.Never )]
      public void UpdateBackpointers( IRebindableParent parent )
      {
        // Resolves the owning series through the parent's ConvertTo, so the parent must not be
        // null.
        this.m_Parent = parent;
        this.m_Series = (SeriesBase) this.m_Parent.ConvertTo( typeof( SeriesBase ));
      }

        #region SeriesLegend Properties

        /// <summary>
        /// Determines the mode in which the legend is filled with information about the series.
        /// </summary>
        [Category("General")]
        [Description("Determines the mode in which the legend is filled with information about the series.")]
        [DefaultValue(Xceed.Chart.Core.SeriesLegendMode.Series)]
        public Xceed.Chart.Core.SeriesLegendMode Mode
        {
            get { return this.m_Mode; }
            set { this.m_Mode = value; }
        }

        /// <summary>
        /// Defines the information which must be displayed for each data point if the Mode is set to DataPoints.
        /// </summary>
        [Category("General")]
        [Description("Defines the information which must be displayed for each data point if the Mode is set to DataPoints.")]
        public String Format
        {
            get { return this.m_sFormat; }
            set { this.m_sFormat = value; }
        }

        #endregion
  }
}
