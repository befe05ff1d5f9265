using System;

using Xceed.Utils.Licensing;

namespace Xceed.Utils
{
  /// <summary>
  /// A licence: the key it was created from, the type that asked for it, and the product versions
  /// a product's licence accepts.
  /// </summary>
  public abstract class XceedLicense
  {
    #region Nested types

    /// <summary>
    /// A product and major.minor version a licence key can be valid for.
    /// </summary>
    public class ProductVersion
    {
      private LicenseProduct m_Product;
      private byte m_nMajor;
      private byte m_nMinor;

      /// <summary>Creates the version.</summary>
      public ProductVersion( LicenseProduct product, byte nMajor, byte nMinor )
      {
        m_Product = product;
        m_nMajor = nMajor;
        m_nMinor = nMinor;
      }

      /// <summary>The product.</summary>
      public LicenseProduct Product
      {
        get
        {
          return m_Product;
        }
      }

      /// <summary>The major version.</summary>
      public byte Major
      {
        get
        {
          return m_nMajor;
        }
      }

      /// <summary>The minor version.</summary>
      public byte Minor
      {
        get
        {
          return m_nMinor;
        }
      }
    }

    #endregion

    #region Fields

    private string m_sLicenseKey;
    private Type m_LicenserType;

    #endregion

    #region Constructors

    /// <summary>Keeps the key and the type of the licenser that asked for the licence.</summary>
    protected XceedLicense( string licenseKey, Type licenserType )
    {
      m_sLicenseKey = licenseKey;
      m_LicenserType = licenserType;
    }

    #endregion

    #region Properties

    /// <summary>The licence key.</summary>
    public string LicenseKey
    {
      get
      {
        return m_sLicenseKey;
      }
    }

    /// <summary>The type of the licenser that asked for the licence.</summary>
    public Type LicenserType
    {
      get
      {
        return m_LicenserType;
      }
    }

    /// <summary>The product of the licence: the product of its first allowed version.</summary>
    public LicenseProduct LicenseProduct
    {
      get
      {
        return AllowedVersions[0].Product;
      }
    }

    /// <summary>The product versions the licence accepts.</summary>
    protected abstract ProductVersion[] AllowedVersions
    {
      get;
    }

    /// <summary>The licenser type the licence belongs to.</summary>
    protected abstract Type LicenseeType
    {
      get;
    }

    #endregion
  }
}
