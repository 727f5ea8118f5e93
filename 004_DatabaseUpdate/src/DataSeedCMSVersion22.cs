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
  }
}
