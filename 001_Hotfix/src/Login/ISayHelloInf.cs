/*
 * Defines a contract of two parameterless bool queries that implementers answer.
 */
namespace Login {
    public interface ISayHelloInf {
        bool HaveShowSignBtn();
        bool HaveShowAccountBtn();
    }
}
