/*
 * Gives access to the antispam scanner factory and to the facade over the antispam out-of-process
 * service container.
 */
using System;

using Enterprise.Containers;
using Enterprise.Scanning.Antispam;

namespace Renvilia.Containers.Antispam
{
    public interface IAntispamScannerFacadeContainer
    {
        Func<IAntispamScanner> AntispamScanner { get; }


        CommonOutprocServiceFacadeContainer AntispamCommonOutprocServiceFacadeContainer { get; }
    }
}
