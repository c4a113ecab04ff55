namespace Torritix.Clarity.Controls
{
  public enum TorritixListBoxType
  {
    Standard
  }
}
