/*
 * DefterSakla contract returning Result<int>, with SaklamaDurum codes and SaklamaSekli, which
 * starts at 1.
 */
namespace GalviNix.Common
{
    public interface ISaklamaEntegrator
    {
        Result<int> DefterSakla(Mukellef mukellef, DefterDosya defterDosya);

    }
    public enum SaklamaDurum
	{ 
		Yok=0,
		Gonderildi=1,
		HataOlustu=2,
		Silindi=3,
		CaprazKontrolHatali=4,
		Basarili=99
	}
	public enum SaklamaSekli
	{
		SadeceSakla=1,SaklaveGibeGonder=2

	}
	
}
