/*
 * SQL column data types, with Unknow as the default value. The names of these types are listed in
 * this enum.
 */
namespace SharpLib
{
    public enum DatabaseSqlDataTyp
    {
        Unknow,
        Boolean,
        Char, Varсhar, Text, Smallint, Int, Bigint, Real, Double,
        Date, Time, Timestamp, Serial, Bigserial,
        Bytea
    };
}
