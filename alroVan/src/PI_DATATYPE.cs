/*
 * Names five data kinds, each with a distinct power-of-two value.
 */
namespace alroVan
{
    public enum PI_DATATYPE
    {
        TEXT = 1,
        NUMERIC = 2,
        LIST = 4,
        NOTE = 8,
        DATETIME = 16
    }
}
