namespace SmartGas
{
    /// <summary>
    /// Pula typów obiektów
    /// </summary>
    public enum SmartObjectPool
    {
        /// <summary>
        /// Typ obiektu zarezerwowany dla kolejki podobnych specjalnych obiektów
        /// </summary>
        Reserved = 0,
        /// <summary>
        /// Obiekty stalej dlugosci 1-bajtowej
        /// </summary>
        Obj1B = 1,
        /// <summary>
        /// Obiekty stalej dlugosci 2-bajtowej
        /// </summary>
        Obj2B = 2,
        /// <summary>
        /// Obiekty stalej dlugosci 3-bajtowej
        /// </summary>
        Obj3B = 3,
        /// <summary>
        /// Obiekty stalej dlugosci 4-bajtowej
        /// </summary>
        Obj4B = 4,
        /// <summary>
        /// Obiekty zmiennej dlugosci 1-bajtowej
        /// </summary>
        ObjVar1B = 5,
        /// <summary>
        /// Obiekty zmiennej dlugosci 2-bajtowej
        /// </summary>
        ObjVar2B = 6
    }
}
