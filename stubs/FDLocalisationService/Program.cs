// Stand-in for the FDLocalisation service host: self-hosts FDLocalisationService with ServiceHost on the address of its config
// (appSettings FDLocalisationBaseAddress, FDLocalisationData): endpoints <base>FDLocalisation and <base>FDDiagnostic;
// optional arguments: [base address] [data file]. Ends on Enter or end of input.
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using Weltetro.Localisation.PriceCalculation;

public static class Program
{
    public static int Main(string[] args)
    {
        string baseAddress = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["FDLocalisationBaseAddress"];
        string dataFile = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["FDLocalisationData"];
        dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile);

        ServiceHost host = new ServiceHost(new FDLocalisationService(dataFile));
        host.AddServiceEndpoint(typeof(IFDLocalisation), new BasicHttpBinding(), baseAddress + "FDLocalisation");
        host.AddServiceEndpoint(typeof(IFDDiagnostic), new BasicHttpBinding(), baseAddress + "FDDiagnostic");
        host.Open();
        Console.WriteLine("FDLocalisation stand-in listening on " + baseAddress + " (data: " + dataFile + ")");
        Console.Out.Flush();
        Console.In.ReadLine();
        host.Close();
        return 0;
    }
}
