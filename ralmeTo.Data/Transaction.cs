namespace ralmeTo.Data
{
    /// <summary>
    /// DataBase.EndTransaction 의 실행결과 : COMMIT OR ROLLBACK
    /// </summary>
    public enum Transaction
    {
        Comiit,
        RollBack
    }
}
