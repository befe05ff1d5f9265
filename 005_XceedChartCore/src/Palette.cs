using System;
using System.Collections.Generic;
using System.Drawing;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Colour palette of a surface series: values in ascending order, each with a colour.
  /// Zone i lies between the values at i and i + 1.
  /// </summary>
  [Serializable]
  public class Palette
  {
    #region Fields

    private List<double> m_arrValues = new List<double>();
    private List<Color> m_arrColors = new List<Color>();

    #endregion

    #region Constructors

    /// <summary>
    /// Creates an empty palette.
    /// </summary>
    public Palette()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Number of entries in the palette.
    /// </summary>
    public int Count
    {
      get { return m_arrValues.Count; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Adds a value with its colour, keeping the entries sorted by value.
    /// An entry with an equal value goes after the existing one.
    /// </summary>
    public void Add(double dValue, Color color)
    {
      int nIndex = m_arrValues.Count;
      while (nIndex > 0 && m_arrValues[nIndex - 1] > dValue)
      {
        nIndex--;
      }
      m_arrValues.Insert(nIndex, dValue);
      m_arrColors.Insert(nIndex, color);
    }

    /// <summary>
    /// Removes all entries.
    /// </summary>
    public void Clear()
    {
      m_arrValues.Clear();
      m_arrColors.Clear();
    }

    /// <summary>
    /// Colour of the entry at the given index.
    /// </summary>
    public Color ColorByIndex(int nIndex)
    {
      return m_arrColors[nIndex];
    }

    /// <summary>
    /// Value of the entry at the given index.
    /// </summary>
    public double ValueByIndex(int nIndex)
    {
      return m_arrValues[nIndex];
    }

    #endregion
  }
}
