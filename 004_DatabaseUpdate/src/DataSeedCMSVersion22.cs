using System.Collections;

namespace DatabaseUpdate
{
  public partial class DataSeedCMSVersion22
  {
    /// <summary>
    /// Parameterless constructor does no work; creating an instance has no side effects.
    /// </summary>
    public DataSeedCMSVersion22()
    {
    }

    /// <summary>
    /// CMS version 22 (FY2005) Weight rows, each a string[12] {EffectiveDate, EndDate, Version,
    /// DRG, MDC, Medical, Surgical, Description, RW, PotentialDRG, PotentialRW, Inactive}. This
    /// project holds no table of that version, so the list is empty.
    /// </summary>
    public static ArrayList GetCMSVersion22Weights()
    {
      return new ArrayList();
    }
  }
}
