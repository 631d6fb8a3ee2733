namespace ArxaKlik.Model;

/// <summary>
/// Units of time.
/// </summary>
internal enum Vahid { Saniye, Deqiqe, Saat }

internal enum EmeliyyatNovu { SolKlik, SagKlik, Gozle }

internal enum BaglamaDavranisi { Sorus, TamBagla, ArxaPlanda }

internal enum OlcuDavranisi { Nisbi, Sabit }

internal enum TekrarRejimi { BirDefe, SayIle, Sonsuz }

/// <summary>
/// Run states of a project, from ready to finished or error.
/// </summary>
internal enum LayiheVeziyyeti { Hazir, BaslangicGozleyir, Isleyir, MuveqqetiDayandirilib, Dayandirilib, Tamamlanib, Xeta }
