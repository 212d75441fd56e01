/*
 * Cell piece kinds with explicit values 0 to 39, grouped in blocks of four for Normalno, Krivina,
 * Pojedeno, PojedenoKrivina, Glava, GlavaPojedeno and Rep, then PraznoPolje, Hrana and five
 * HranaSpec Levo/Desno pairs.
 */
using UnityEngine;

public enum TipParceta {NormalnoLevo=0,NormalnoDesno=1,NormalnoGore=2,NormalnoDole=3,
										Krivina1=4,Krivina2=5,Krivina3=6,Krivina4=7,
										PojedenoLevo=8,PojedenoDesno=9,PojedenoGore=10,PojedenoDole=11,
										PojedenoKrivina1=12,PojedenoKrivina2=13,PojedenoKrivina3=14,PojedenoKrivina4=15,
										GlavaDesno=16,GlavaLevo=17,GlavaGore=18,GlavaDole=19,
										GlavaPojedenoDesno=20,GlavaPojedenoLevo=21,GlavaPojedenoGore=22,GlavaPojedenoDole=23,
										RepDesno=24,RepLevo=25,RepGore=26,RepDole=27,
										/// <summary>
										/// Values are set explicitly, so reordering members keeps
										/// them stable, but ParceTableExpert picks child indices by
										/// member, not by these numbers.
										/// </summary>
										PraznoPolje=28,
										Hrana=29,
										HranaSpec1Levo=30,HranaSpec1Desno=31,
										HranaSpec2Levo=32,HranaSpec2Desno=33,
										HranaSpec3Levo=34,HranaSpec3Desno=35,
										HranaSpec4Levo=36,HranaSpec4Desno=37,
										HranaSpec5Levo=38,HranaSpec5Desno=39}
