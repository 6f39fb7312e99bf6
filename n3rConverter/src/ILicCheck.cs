/*
 * Declares a contract with one parameterless method, check(), returning bool.
 */
namespace n3rConverter
{
    internal interface ILicCheck
    {
        bool check();
    }
}
