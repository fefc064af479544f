/*
 * Numeric codes for modules, application variants and invoice kinds. Explicit values matter where
 * they are stored or queried as integers, such as the module number passed to the KAPALIDONEM and
 * DETAYTAN queries.
 */
namespace ObredexCommon.Obredex.Enums
{
    public enum Moduller { Eta = 1, STK = 2, Fatura = 3, CariFisModul = 4, Teklifler = 5 }
    public enum Uygulama { Standart, Ekran, Catal, Hal }
    public enum EFaturaTipi { Normal, EFatura, EArsiv }
    public enum GonderiSekliTipi { Kagit, Elektronik }
}

namespace ObredexCommon.Obredex.Enums.Design
{
    public enum Moduller { FaturaMaster = 1, StokMaster = 2, CariMaster = 3 }
}

namespace ObredexCommon.Obredex.Enums.Eta
{
    public enum KodTipi { Stok = 1, Hizmet = 2 }
    public enum StokDetayTip { ÖzelKod = 1, Benzerkodlar = 2 }
    public enum Gcflag { Fatura = 0 }
}
