/*
 * Language codes start with EN at zero and count upward in declaration order.
 */
using UnityEngine;

public enum SuportedLanguages
{
    EN =0,
    FR,
    ES,
    DE,
    IT,
    RU,
    JA,
    KO,
    ZH
}
