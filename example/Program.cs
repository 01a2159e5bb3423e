// A COM client's part, and no more: creates PriceEquipment as an IPriceEquipment and calls it.
//   Example.exe <currID> [<field>=<value> ...]    prices a RegStationCfg (fields not given are 0)
//   Example.exe factor <regionID> <cfgID> <prodID>
using System;
using WelveDex;

namespace WelveDex.Example
{
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example.exe <currID> [<field>=<value> ...] | factor <regionID> <cfgID> <prodID>");
                return 2;
            }
            IPriceEquipment pricer = new PriceEquipment();
            if (args[0] == "factor")
            {
                Console.WriteLine(pricer.GetRegionCNFactor(int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3])));
                return 0;
            }

            object boxed = new RegStationCfg();
            for (int i = 1; i < args.Length; i++)
            {
                string[] pair = args[i].Split('=');
                typeof(RegStationCfg).GetField(pair[0]).SetValue(boxed, int.Parse(pair[1]));
            }
            var cfg = (RegStationCfg)boxed;
            foreach (EquipmentCharge charge in pricer.PriceRegulatorStationValve(int.Parse(args[0]), ref cfg))
            {
                Console.WriteLine(string.Join("\t", charge.chargeGroupSeq, charge.chargeGroupDesc, charge.chargeSeq,
                                              charge.chargeDesc, charge.chargeID, charge.chargeValue));
            }
            return 0;
        }
    }
}
