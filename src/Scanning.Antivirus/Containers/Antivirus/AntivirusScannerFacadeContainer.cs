namespace Renvilia.Containers.Antivirus
{
    public sealed class AntivirusScannerFacadeContainer
    {
    }
}
