/// <summary>
/// Plain data holder pairing a chipset string with a machine name.
/// </summary>
public class HardwareItem
{
  public string ChipSet { get; set; }

  public string MachineName { get; set; }
}
