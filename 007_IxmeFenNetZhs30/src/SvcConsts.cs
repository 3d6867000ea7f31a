/*
 * Holds three string constants: a client tool's name, its version and the service's XML namespace.
 */
namespace IxmeFen.NetZhs30;

#pragma warning disable CS1591

public class SvcConsts
{
  public const string ToolName = "Microsoft.Tools.ServiceModel.Svcutil";
  public const string ToolVersion = "2.0.3-preview3.21351.2";
  public const string XmlNamespace = "http://services.zh.ch/xmlns/thws/3/1";
}

#pragma warning restore CS1591
