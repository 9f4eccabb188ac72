using System.Runtime.InteropServices;

namespace CyviRelAPI;

/// <summary>
/// Values are bit flags and may be combined with bitwise OR; 8 and 32 are not declared here.
/// </summary>
[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFSearchFlags")]
public enum MFSearchFlags
{
    /// <summary>
    /// Zero means no flags, so it cannot be tested with a bitwise AND.
    /// </summary>
    MFSearchFlagNone = 0,
    MFSearchFlagLookInAllVersions = 1,
    MFSearchFlagReturnLatestVisibleVersion = 2,
    MFSearchFlagLookAllObjectTypes = 4,
    MFSearchFlagDisableRelevancyRanking = 16,
    MFSearchFlagIncludeUnmanagedObjects = 64,
    MFSearchFlagResultsFromEachRepository = 128,
}

/// <summary>
/// Connect returns this, so None, Authenticated and Anonymous tell how the session was set up.
/// </summary>
[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFServerConnection")]
public enum MFServerConnection
{
    MFServerConnectionNone = 0,
    MFServerConnectionAuthenticated = 1,
    MFServerConnectionAnonymous = 2,
}

/// <summary>
/// Values are positions of object status fields and must match the server's numbering.
/// </summary>
[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFStatusType")]
public enum MFStatusType
{
    MFStatusTypeCheckedOut = 0,
    MFStatusTypeCheckedOutTo = 1,
    MFStatusTypeCheckedOutAt = 2,
    MFStatusTypeObjectID = 3,
    MFStatusTypeObjectVersionID = 4,
    MFStatusTypeDeleted = 5,
    MFStatusTypeObjectTypeID = 6,
    MFStatusTypeIsLatestCheckedInVersion = 7,
    MFStatusTypeExtID = 8,
    MFStatusTypeLatestOrSpecific = 9,
    MFStatusTypeObjectTypeAndID = 10,
    MFStatusTypeObjectFlags = 11,
    MFStatusTypeOriginalVaultGUID = 12,
    MFStatusTypeOriginalObjectType = 13,
    MFStatusTypeOriginalObjectID = 14,
    MFStatusTypeOriginalObjectIDSegment = 15,
}

/// <summary>
/// Types 2 and 3 need UserName and Password passed to Connect.
/// </summary>
[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFAuthType")]
public enum MFAuthType
{
    MFAuthTypeUnknown = 0,
    MFAuthTypeLoggedOnWindowsUser = 1,
    MFAuthTypeSpecificWindowsUser = 2,
    MFAuthTypeSpecificCyviRelUser = 3,
}

/// <summary>
/// Numbering skips 4, so values cannot be treated as a contiguous range.
/// </summary>
[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFDataType")]
public enum MFDataType
{
    MFDatatypeUninitialized = 0,
    MFDatatypeText = 1,
    MFDatatypeInteger = 2,
    MFDatatypeFloating = 3,
    MFDatatypeDate = 5,
    MFDatatypeTime = 6,
    MFDatatypeTimestamp = 7,
    MFDatatypeBoolean = 8,
    MFDatatypeLookup = 9,
    MFDatatypeMultiSelectLookup = 10,
    MFDatatypeInteger64 = 11,
    MFDatatypeFILETIME = 12,
    MFDatatypeMultiLineText = 13,
    MFDatatypeACL = 14,
}

/// <summary>
/// Numbering starts at 1; zero is not a valid condition type.
/// </summary>
[TypeIdentifier("B9C079AA-92DD-4FB4-A0E0-AA3198955B45", "CyviRelAPI.MFConditionType")]
public enum MFConditionType
{
    MFConditionTypeEqual = 1,
    MFConditionTypeNotEqual = 2,
    MFConditionTypeGreaterThan = 3,
    MFConditionTypeLessThan = 4,
    MFConditionTypeGreaterThanOrEqual = 5,
    MFConditionTypeLessThanOrEqual = 6,
    MFConditionTypeContains = 7,
    MFConditionTypeDoesNotContain = 8,
    MFConditionTypeStartsWith = 9,
    MFConditionTypeDoesNotStartWith = 10,
    MFConditionTypeMatchesWildcardPattern = 11,
    MFConditionTypeDoesNotMatchWildcardPattern = 12,
    MFConditionTypeIsMissing = 13,
    MFConditionTypeIsNotMissing = 14,
    MFConditionTypeStartsWithAtWordBoundary = 15,
    /// <summary>
    /// These two test bits rather than whole values.
    /// </summary>
    MFConditionTypeContainsAnyBitwise = 16,
    MFConditionTypeDoesNotContainAnyBitwise = 17,
}
