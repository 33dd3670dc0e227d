/*
 * Holds the application's display name and version as static read-only strings.
 */
namespace Shared
{
  public class Global
  {
    public static readonly string AppName = "Game Directory Creator";
    public static readonly string AppVersion = "v1.0";

    public Global()
    {
    }
  }
}
