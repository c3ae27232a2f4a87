/*
 * Declares language result codes, with success as zero and error as one.
 */
using UnityEngine;

public enum LanguageMessages
{
    SUCCESS = 0,
    ERROR = 1,
}
