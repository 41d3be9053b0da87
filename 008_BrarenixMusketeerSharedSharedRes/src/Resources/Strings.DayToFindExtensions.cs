/*
 * Exposes a block of localized display strings as static read-only properties on the partial
 * Strings class, one property per resource key. Every getter passes its key, spelled exactly like
 * the property name, together with the shared _resourceCulture field to ResourceManager.GetString,
 * and returns the result unchanged. Nothing is cached or built here, so each read is a fresh
 * lookup that reflects whatever _resourceCulture holds at that moment. The properties do not
 * depend on one another and may be read in any order.
 */
namespace Brarenix.Musketeer.Shared.SharedResources.Resources {
    public partial class Strings {
        /// <summary>
        /// Singular counterpart of strDays. The two are separate keys, so each language can word
        /// them independently. Nothing here looks at a number, so any code choosing between them by
        /// count has to make that choice itself.
        /// </summary>
        public static string strDay {
            get {
                // The lookup is by literal key text. Renaming the property leaves the key
                // untouched. Editing the quoted key without adding a matching resource entry
                // breaks this text for every culture at once.
                return ResourceManager.GetString("strDay", _resourceCulture);
            }
        }

        /// <summary>
        /// strDayandNight and strDayonly (below) differ from strDay only by a suffix, yet each is
        /// its own resource entry. The lowercase "and" and "only" are part of the key and must be
        /// matched with the same casing.
        /// </summary>
        public static string strDayandNight {
            get {
                return ResourceManager.GetString("strDayandNight", _resourceCulture);
            }
        }

        /// <summary>
        /// Separate entry from strDay. Reading this never falls back to the strDay text, even when
        /// the resource for this key is absent.
        /// </summary>
        public static string strDayOff {
            get {
                return ResourceManager.GetString("strDayOff", _resourceCulture);
            }
        }

        public static string strDayonly {
            get {
                return ResourceManager.GetString("strDayonly", _resourceCulture);
            }
        }

        /// <summary>
        /// Plural form kept under its own key. See strDay for how the two relate.
        /// </summary>
        public static string strDays {
            get {
                return ResourceManager.GetString("strDays", _resourceCulture);
            }
        }

        /// <summary>
        /// Returns the stored text as is. If the resource contains placeholders, they are filled by
        /// whoever formats the result, not by this getter.
        /// </summary>
        public static string strDaysBetweenLineTests {
            get {
                return ResourceManager.GetString("strDaysBetweenLineTests", _resourceCulture);
            }
        }

        /// <summary>
        /// The "DB" and "Db" capitalisation varies between this key and its neighbours. Each quoted
        /// key must keep its own casing to resolve to the right entry.
        /// </summary>
        public static string strDBInit {
            get {
                return ResourceManager.GetString("strDBInit", _resourceCulture);
            }
        }

        /// <summary>
        /// Key written as "Db", unlike strDBInit, strDBRestore and strDBSize beside it.
        /// </summary>
        public static string strDbNotReady {
            get {
                return ResourceManager.GetString("strDbNotReady", _resourceCulture);
            }
        }

        public static string strDBRestore {
            get {
                return ResourceManager.GetString("strDBRestore", _resourceCulture);
            }
        }

        /// <summary>
        /// Yields only the label text. Any size figure shown next to it has to be produced
        /// elsewhere.
        /// </summary>
        public static string strDBSize {
            get {
                return ResourceManager.GetString("strDBSize", _resourceCulture);
            }
        }

        /// <summary>
        /// The text returned is whatever the resource entry holds for _resourceCulture. No date
        /// formatting or CultureInfo pattern is involved in this getter.
        /// </summary>
        public static string strDD_MM_YY {
            get {
                return ResourceManager.GetString("strDD_MM_YY", _resourceCulture);
            }
        }

        /// <summary>
        /// Month names here come from the resource table rather than from a culture's date-format
        /// data. Their language follows the resource entries chosen for _resourceCulture.
        /// strFebruary works the same way.
        /// </summary>
        public static string strDecember {
            get {
                return ResourceManager.GetString("strDecember", _resourceCulture);
            }
        }

        /// <summary>
        /// Validation message held apart from strDuplicateDecimal. Each has its own key and
        /// translation.
        /// </summary>
        public static string strDecimalNotValid {
            get {
                return ResourceManager.GetString("strDecimalNotValid", _resourceCulture);
            }
        }

        /// <summary>
        /// strDefault, strDefaultFunction and strDefaultType_have_be_selected are three independent
        /// entries. The underscores in the last key are part of its spelling.
        /// </summary>
        public static string strDefault {
            get {
                return ResourceManager.GetString("strDefault", _resourceCulture);
            }
        }

        public static string strDefaultFunction {
            get {
                return ResourceManager.GetString("strDefaultFunction", _resourceCulture);
            }
        }

        public static string strDefaultType_have_be_selected {
            get {
                return ResourceManager.GetString("strDefaultType_have_be_selected", _resourceCulture);
            }
        }

        /// <summary>
        /// Unnumbered delay label, distinct from the four numbered keys that follow.
        /// </summary>
        public static string strDelay {
            get {
                return ResourceManager.GetString("strDelay", _resourceCulture);
            }
        }

        /// <summary>
        /// One of four numbered keys, strDelay1 through strDelay4. No getter takes an index, so
        /// code that picks a delay label by number must map the number to the property itself. For
        /// example, 3 maps to strDelay3. A fifth label would need both a new property and a new
        /// resource entry.
        /// </summary>
        public static string strDelay1 {
            get {
                return ResourceManager.GetString("strDelay1", _resourceCulture);
            }
        }

        /// <summary>
        /// Second of the numbered delay keys. The digit belongs to the key name, not to any value
        /// passed in.
        /// </summary>
        public static string strDelay2 {
            get {
                return ResourceManager.GetString("strDelay2", _resourceCulture);
            }
        }

        /// <summary>
        /// Third of the numbered delay keys.
        /// </summary>
        public static string strDelay3 {
            get {
                return ResourceManager.GetString("strDelay3", _resourceCulture);
            }
        }

        /// <summary>
        /// Last numbered delay key. Nothing here handles numbers outside 1 to 4.
        /// </summary>
        public static string strDelay4 {
            get {
                return ResourceManager.GetString("strDelay4", _resourceCulture);
            }
        }

        /// <summary>
        /// Plural label under its own key, independent of strDelay and the numbered variants.
        /// </summary>
        public static string strDelays {
            get {
                return ResourceManager.GetString("strDelays", _resourceCulture);
            }
        }

        /// <summary>
        /// Generic delete label. The object-specific delete texts that follow are separate keys
        /// with their own wording.
        /// </summary>
        public static string strDelete {
            get {
                return ResourceManager.GetString("strDelete", _resourceCulture);
            }
        }

        /// <summary>
        /// Lowercase words joined by underscores make up this key. It must be copied exactly as
        /// written.
        /// </summary>
        public static string strDelete_card_automatically {
            get {
                return ResourceManager.GetString("strDelete_card_automatically", _resourceCulture);
            }
        }

        public static string strDeleteAccessArea {
            get {
                return ResourceManager.GetString("strDeleteAccessArea", _resourceCulture);
            }
        }

        /// <summary>
        /// strDeleteControlCaption and strDeleteControlProblem are two entries. Code showing a
        /// caption and a message body reads them separately.
        /// </summary>
        public static string strDeleteControlCaption {
            get {
                return ResourceManager.GetString("strDeleteControlCaption", _resourceCulture);
            }
        }

        public static string strDeleteControlProblem {
            get {
                return ResourceManager.GetString("strDeleteControlProblem", _resourceCulture);
            }
        }

        /// <summary>
        /// strDeleteConversiontable and strDeleteConversiontableMessage are separate entries, with
        /// the lowercase "table" kept in both keys.
        /// </summary>
        public static string strDeleteConversiontable {
            get {
                return ResourceManager.GetString("strDeleteConversiontable", _resourceCulture);
            }
        }

        public static string strDeleteConversiontableMessage {
            get {
                return ResourceManager.GetString("strDeleteConversiontableMessage", _resourceCulture);
            }
        }

        /// <summary>
        /// strDeleteDigitalWallet and strDeleteEventWallet each resolve to their own text. Neither
        /// falls back to the other or to strDelete.
        /// </summary>
        public static string strDeleteDigitalWallet {
            get {
                return ResourceManager.GetString("strDeleteDigitalWallet", _resourceCulture);
            }
        }

        public static string strDeleteEventWallet {
            get {
                return ResourceManager.GetString("strDeleteEventWallet", _resourceCulture);
            }
        }

        public static string strDeleteOwner {
            get {
                return ResourceManager.GetString("strDeleteOwner", _resourceCulture);
            }
        }

        public static string strDeletePatrolPlan {
            get {
                return ResourceManager.GetString("strDeletePatrolPlan", _resourceCulture);
            }
        }

        public static string strDeleteReader {
            get {
                return ResourceManager.GetString("strDeleteReader", _resourceCulture);
            }
        }

        public static string strDeleteTag {
            get {
                return ResourceManager.GetString("strDeleteTag", _resourceCulture);
            }
        }

        public static string strDeleteTrack {
            get {
                return ResourceManager.GetString("strDeleteTrack", _resourceCulture);
            }
        }

        public static string strDeleteUser {
            get {
                return ResourceManager.GetString("strDeleteUser", _resourceCulture);
            }
        }

        /// <summary>
        /// Key keeps its mixed casing and underscore exactly as written.
        /// </summary>
        public static string strDeleteVallaFen_camera {
            get {
                return ResourceManager.GetString("strDeleteVallaFen_camera", _resourceCulture);
            }
        }

        /// <summary>
        /// All-capital key. Casing must match the resource entry exactly, as with strDININGROOM,
        /// strDOWNSTAIRS, strELEVATOR and strEMERGENCY further on.
        /// </summary>
        public static string strDEN {
            get {
                return ResourceManager.GetString("strDEN", _resourceCulture);
            }
        }

        /// <summary>
        /// strDepartment, strDepartmentInvalid, strDepartmentsList and strDepartmentsUsers are four
        /// unrelated lookups that only share a prefix.
        /// </summary>
        public static string strDepartment {
            get {
                return ResourceManager.GetString("strDepartment", _resourceCulture);
            }
        }

        public static string strDepartmentInvalid {
            get {
                return ResourceManager.GetString("strDepartmentInvalid", _resourceCulture);
            }
        }

        public static string strDepartmentsList {
            get {
                return ResourceManager.GetString("strDepartmentsList", _resourceCulture);
            }
        }

        public static string strDepartmentsUsers {
            get {
                return ResourceManager.GetString("strDepartmentsUsers", _resourceCulture);
            }
        }

        /// <summary>
        /// strDescription holds the label, and strDescriptionEmpty holds the separate empty-field
        /// message.
        /// </summary>
        public static string strDescription {
            get {
                return ResourceManager.GetString("strDescription", _resourceCulture);
            }
        }

        public static string strDescriptionEmpty {
            get {
                return ResourceManager.GetString("strDescriptionEmpty", _resourceCulture);
            }
        }

        public static string strDesktop {
            get {
                return ResourceManager.GetString("strDesktop", _resourceCulture);
            }
        }

        /// <summary>
        /// strDestination and strDestinationType are distinct entries.
        /// </summary>
        public static string strDestination {
            get {
                return ResourceManager.GetString("strDestination", _resourceCulture);
            }
        }

        public static string strDestinationType {
            get {
                return ResourceManager.GetString("strDestinationType", _resourceCulture);
            }
        }

        /// <summary>
        /// strDetail_report and strDetReport further down are separate keys with similar names.
        /// Reading one never yields the other's text.
        /// </summary>
        public static string strDetail_report {
            get {
                return ResourceManager.GetString("strDetail_report", _resourceCulture);
            }
        }

        public static string strDetails {
            get {
                return ResourceManager.GetString("strDetails", _resourceCulture);
            }
        }

        /// <summary>
        /// Singular label. strDetectors below is its own entry.
        /// </summary>
        public static string strDetector {
            get {
                return ResourceManager.GetString("strDetector", _resourceCulture);
            }
        }

        /// <summary>
        /// The digits in strDetector20WiredType and strDetector40WiredType are part of the key
        /// names. They are not values passed to the lookup.
        /// </summary>
        public static string strDetector20WiredType {
            get {
                return ResourceManager.GetString("strDetector20WiredType", _resourceCulture);
            }
        }

        public static string strDetector40WiredType {
            get {
                return ResourceManager.GetString("strDetector40WiredType", _resourceCulture);
            }
        }

        public static string strDetectors {
            get {
                return ResourceManager.GetString("strDetectors", _resourceCulture);
            }
        }

        public static string strDetReport {
            get {
                return ResourceManager.GetString("strDetReport", _resourceCulture);
            }
        }

        /// <summary>
        /// Four dialer messages follow, each as its own key: communicate failure, communicate
        /// restore, no handshake and timeout.
        /// </summary>
        public static string strDialerCommunicateFailure {
            get {
                return ResourceManager.GetString("strDialerCommunicateFailure", _resourceCulture);
            }
        }

        public static string strDialerCommunicateRestore {
            get {
                return ResourceManager.GetString("strDialerCommunicateRestore", _resourceCulture);
            }
        }

        public static string strDialerNoHandshake {
            get {
                return ResourceManager.GetString("strDialerNoHandshake", _resourceCulture);
            }
        }

        public static string strDialerTimeout {
            get {
                return ResourceManager.GetString("strDialerTimeout", _resourceCulture);
            }
        }

        /// <summary>
        /// Key mixes an underscore with a lowercase word and must be matched as spelled.
        /// </summary>
        public static string strDialing_attempts {
            get {
                return ResourceManager.GetString("strDialing_attempts", _resourceCulture);
            }
        }

        /// <summary>
        /// All-capital key, resolved only with this exact casing.
        /// </summary>
        public static string strDININGROOM {
            get {
                return ResourceManager.GetString("strDININGROOM", _resourceCulture);
            }
        }

        public static string strDirection {
            get {
                return ResourceManager.GetString("strDirection", _resourceCulture);
            }
        }

        /// <summary>
        /// Capital letters in the middle of the key are part of its spelling.
        /// </summary>
        public static string strDirectMACAddress {
            get {
                return ResourceManager.GetString("strDirectMACAddress", _resourceCulture);
            }
        }

        /// <summary>
        /// Paired with strEnable_pop_up_camera_window further down. The two are independent
        /// entries, so changing one translation does not touch the other.
        /// </summary>
        public static string strDisable_pop_up_camera_window {
            get {
                return ResourceManager.GetString("strDisable_pop_up_camera_window", _resourceCulture);
            }
        }

        public static string strDisabled {
            get {
                return ResourceManager.GetString("strDisabled", _resourceCulture);
            }
        }

        /// <summary>
        /// strDisarm and strDisarmed are two keys, so the action and the state can be worded
        /// differently in each language.
        /// </summary>
        public static string strDisarm {
            get {
                return ResourceManager.GetString("strDisarm", _resourceCulture);
            }
        }

        public static string strDisarmed {
            get {
                return ResourceManager.GetString("strDisarmed", _resourceCulture);
            }
        }

        /// <summary>
        /// strDisconnect, strDisconnected and strDisconnectionFailed are three separate lookups for
        /// the action, the state and the failure message.
        /// </summary>
        public static string strDisconnect {
            get {
                return ResourceManager.GetString("strDisconnect", _resourceCulture);
            }
        }

        public static string strDisconnected {
            get {
                return ResourceManager.GetString("strDisconnected", _resourceCulture);
            }
        }

        public static string strDisconnectionFailed {
            get {
                return ResourceManager.GetString("strDisconnectionFailed", _resourceCulture);
            }
        }

        /// <summary>
        /// Long prompt key copied word for word from its resource entry.
        /// </summary>
        public static string strDo_you_want_choose_another_printer_instead_default {
            get {
                return ResourceManager.GetString("strDo_you_want_choose_another_printer_instead_default", _resourceCulture);
            }
        }

        /// <summary>
        /// strDo_you_want_to_continue and strDo_you_wish_to_continue are different keys. Choosing
        /// one over the other selects a different entry, even if the texts read alike.
        /// </summary>
        public static string strDo_you_want_to_continue {
            get {
                return ResourceManager.GetString("strDo_you_want_to_continue", _resourceCulture);
            }
        }

        /// <summary>
        /// Separate confirmation text from the generic continue prompt above.
        /// </summary>
        public static string strDo_you_want_to_continue_firmware_programming {
            get {
                return ResourceManager.GetString("strDo_you_want_to_continue_firmware_programming", _resourceCulture);
            }
        }

        public static string strDo_you_want_to_reset {
            get {
                return ResourceManager.GetString("strDo_you_want_to_reset", _resourceCulture);
            }
        }

        /// <summary>
        /// Question text only. Acting on the user's answer is up to the caller.
        /// </summary>
        public static string strDo_you_want_to_set_the_format_as_default {
            get {
                return ResourceManager.GetString("strDo_you_want_to_set_the_format_as_default", _resourceCulture);
            }
        }

        public static string strDo_you_wish_to_continue {
            get {
                return ResourceManager.GetString("strDo_you_wish_to_continue", _resourceCulture);
            }
        }

        /// <summary>
        /// The apostrophe-free spelling is the key itself.
        /// </summary>
        public static string strDoesntRespond {
            get {
                return ResourceManager.GetString("strDoesntRespond", _resourceCulture);
            }
        }

        /// <summary>
        /// Plain door label, distinct from the numbered door keys and their Monitor and REX
        /// variants that follow.
        /// </summary>
        public static string strDoor {
            get {
                return ResourceManager.GetString("strDoor", _resourceCulture);
            }
        }

        /// <summary>
        /// Key joins words with underscores and keeps the lowercase "manual operation".
        /// </summary>
        public static string strDoor_manual_operation {
            get {
                return ResourceManager.GetString("strDoor_manual_operation", _resourceCulture);
            }
        }

        /// <summary>
        /// Doors 1 to 4 each have three keys: the plain label, a Monitor variant and a REX variant,
        /// twelve entries in all. No getter takes a door number, so callers map the number to the
        /// property themselves.
        /// </summary>
        public static string strDoor1 {
            get {
                return ResourceManager.GetString("strDoor1", _resourceCulture);
            }
        }

        /// <summary>
        /// Monitor variant for door 1. Doors 2 to 4 repeat this pattern under their own keys.
        /// </summary>
        public static string strDoor1Monitor {
            get {
                return ResourceManager.GetString("strDoor1Monitor", _resourceCulture);
            }
        }

        /// <summary>
        /// REX variant for door 1, kept exactly in capitals.
        /// </summary>
        public static string strDoor1REX {
            get {
                return ResourceManager.GetString("strDoor1REX", _resourceCulture);
            }
        }

        /// <summary>
        /// Door 2 group, laid out the same way as door 1.
        /// </summary>
        public static string strDoor2 {
            get {
                return ResourceManager.GetString("strDoor2", _resourceCulture);
            }
        }

        public static string strDoor2Monitor {
            get {
                return ResourceManager.GetString("strDoor2Monitor", _resourceCulture);
            }
        }

        public static string strDoor2REX {
            get {
                return ResourceManager.GetString("strDoor2REX", _resourceCulture);
            }
        }

        /// <summary>
        /// Door 3 group.
        /// </summary>
        public static string strDoor3 {
            get {
                return ResourceManager.GetString("strDoor3", _resourceCulture);
            }
        }

        public static string strDoor3Monitor {
            get {
                return ResourceManager.GetString("strDoor3Monitor", _resourceCulture);
            }
        }

        public static string strDoor3REX {
            get {
                return ResourceManager.GetString("strDoor3REX", _resourceCulture);
            }
        }

        /// <summary>
        /// Door 4 group. There is no door 5 key in this block.
        /// </summary>
        public static string strDoor4 {
            get {
                return ResourceManager.GetString("strDoor4", _resourceCulture);
            }
        }

        public static string strDoor4Monitor {
            get {
                return ResourceManager.GetString("strDoor4Monitor", _resourceCulture);
            }
        }

        public static string strDoor4REX {
            get {
                return ResourceManager.GetString("strDoor4REX", _resourceCulture);
            }
        }

        /// <summary>
        /// strDoorAntipassback, strDoorForcedOpen and strDoorHeldOpen are independent lookups that
        /// share the Door prefix.
        /// </summary>
        public static string strDoorAntipassback {
            get {
                return ResourceManager.GetString("strDoorAntipassback", _resourceCulture);
            }
        }

        public static string strDoorForcedOpen {
            get {
                return ResourceManager.GetString("strDoorForcedOpen", _resourceCulture);
            }
        }

        public static string strDoorHeldOpen {
            get {
                return ResourceManager.GetString("strDoorHeldOpen", _resourceCulture);
            }
        }

        /// <summary>
        /// Unnumbered Monitor and REX labels, separate from the per-door variants above.
        /// </summary>
        public static string strDoorMonitor {
            get {
                return ResourceManager.GetString("strDoorMonitor", _resourceCulture);
            }
        }

        public static string strDoorREX {
            get {
                return ResourceManager.GetString("strDoorREX", _resourceCulture);
            }
        }

        public static string strDoors {
            get {
                return ResourceManager.GetString("strDoors", _resourceCulture);
            }
        }

        public static string strDoorWindow {
            get {
                return ResourceManager.GetString("strDoorWindow", _resourceCulture);
            }
        }

        public static string strDoubleDoorController {
            get {
                return ResourceManager.GetString("strDoubleDoorController", _resourceCulture);
            }
        }

        /// <summary>
        /// Bare download label. The download messages below are separate keys.
        /// </summary>
        public static string strDownload {
            get {
                return ResourceManager.GetString("strDownload", _resourceCulture);
            }
        }

        /// <summary>
        /// The key contains a double underscore, and a near-twin follows with "1" appended. They
        /// are two entries, and the double underscore must be kept for this one to resolve.
        /// </summary>
        public static string strDownload__pan_has_been_moved_to_download_fail {
            get {
                return ResourceManager.GetString("strDownload__pan_has_been_moved_to_download_fail", _resourceCulture);
            }
        }

        /// <summary>
        /// Same text stem as the entry above plus a trailing "1". It resolves independently and can
        /// hold different wording.
        /// </summary>
        public static string strDownload__pan_has_been_moved_to_download_fail1 {
            get {
                return ResourceManager.GetString("strDownload__pan_has_been_moved_to_download_fail1", _resourceCulture);
            }
        }

        public static string strDownload_failed_data_manual {
            get {
                return ResourceManager.GetString("strDownload_failed_data_manual", _resourceCulture);
            }
        }

        /// <summary>
        /// Single-underscore key, distinct from the double-underscore "pan" keys above.
        /// </summary>
        public static string strDownload_has_been_moved_to_download_fail {
            get {
                return ResourceManager.GetString("strDownload_has_been_moved_to_download_fail", _resourceCulture);
            }
        }

        /// <summary>
        /// strDownload_has_been_returned_to_download and its "1" twin below are two separate
        /// entries.
        /// </summary>
        public static string strDownload_has_been_returned_to_download {
            get {
                return ResourceManager.GetString("strDownload_has_been_returned_to_download", _resourceCulture);
            }
        }

        public static string strDownload_has_been_returned_to_download1 {
            get {
                return ResourceManager.GetString("strDownload_has_been_returned_to_download1", _resourceCulture);
            }
        }

        /// <summary>
        /// strDownload_HEX_file and strDownload_HEX_file_failed keep "HEX" in capitals within the
        /// key.
        /// </summary>
        public static string strDownload_HEX_file {
            get {
                return ResourceManager.GetString("strDownload_HEX_file", _resourceCulture);
            }
        }

        public static string strDownload_HEX_file_failed {
            get {
                return ResourceManager.GetString("strDownload_HEX_file_failed", _resourceCulture);
            }
        }

        public static string strDownload_new_panel {
            get {
                return ResourceManager.GetString("strDownload_new_panel", _resourceCulture);
            }
        }

        /// <summary>
        /// Configuration and firmware download labels are separate keys, both unrelated to the
        /// generic strDownload.
        /// </summary>
        public static string strDownloadConfiguration {
            get {
                return ResourceManager.GetString("strDownloadConfiguration", _resourceCulture);
            }
        }

        public static string strDownloadFirmware {
            get {
                return ResourceManager.GetString("strDownloadFirmware", _resourceCulture);
            }
        }

        /// <summary>
        /// strDownloading, strDownloads and strDownloadTo are three different lookups.
        /// </summary>
        public static string strDownloading {
            get {
                return ResourceManager.GetString("strDownloading", _resourceCulture);
            }
        }

        public static string strDownloads {
            get {
                return ResourceManager.GetString("strDownloads", _resourceCulture);
            }
        }

        public static string strDownloadTo {
            get {
                return ResourceManager.GetString("strDownloadTo", _resourceCulture);
            }
        }

        /// <summary>
        /// All-capital key.
        /// </summary>
        public static string strDOWNSTAIRS {
            get {
                return ResourceManager.GetString("strDOWNSTAIRS", _resourceCulture);
            }
        }

        /// <summary>
        /// Returns the stored text only. Any version number shown with it is supplied elsewhere.
        /// </summary>
        public static string strDoYouWishToUpgradeToVersion {
            get {
                return ResourceManager.GetString("strDoYouWishToUpgradeToVersion", _resourceCulture);
            }
        }

        public static string strDual_Authentication {
            get {
                return ResourceManager.GetString("strDual_Authentication", _resourceCulture);
            }
        }

        /// <summary>
        /// The key runs the words together at "existThe". That spelling has to be copied exactly
        /// for the lookup to succeed.
        /// </summary>
        public static string strDuplicate_link_existThe_link_cant_be_duplicate {
            get {
                return ResourceManager.GetString("strDuplicate_link_existThe_link_cant_be_duplicate", _resourceCulture);
            }
        }

        /// <summary>
        /// strDuplicateCharacter and strDuplicateDecimal are separate validation messages.
        /// </summary>
        public static string strDuplicateCharacter {
            get {
                return ResourceManager.GetString("strDuplicateCharacter", _resourceCulture);
            }
        }

        public static string strDuplicateDecimal {
            get {
                return ResourceManager.GetString("strDuplicateDecimal", _resourceCulture);
            }
        }

        /// <summary>
        /// strDuress, strDuressCode and strDuressCode_only are three keys. The last keeps its
        /// underscore and lowercase suffix.
        /// </summary>
        public static string strDuress {
            get {
                return ResourceManager.GetString("strDuress", _resourceCulture);
            }
        }

        public static string strDuressCode {
            get {
                return ResourceManager.GetString("strDuressCode", _resourceCulture);
            }
        }

        public static string strDuressCode_only {
            get {
                return ResourceManager.GetString("strDuressCode_only", _resourceCulture);
            }
        }

        /// <summary>
        /// Language names such as this one, strEnglish, strEnglishUSA, strEstonian and strFarsi are
        /// also read through _resourceCulture. Each therefore shows in the current resource
        /// language rather than in the language it names.
        /// </summary>
        public static string strDutch {
            get {
                return ResourceManager.GetString("strDutch", _resourceCulture);
            }
        }

        /// <summary>
        /// Capital run at the start of the key must stay as written.
        /// </summary>
        public static string strDVRRecording {
            get {
                return ResourceManager.GetString("strDVRRecording", _resourceCulture);
            }
        }

        /// <summary>
        /// The key spells "Databas" and mixes underscores. Both must be kept exactly for this entry
        /// to resolve.
        /// </summary>
        public static string strEarlier_Databas_imported_successfully_from {
            get {
                return ResourceManager.GetString("strEarlier_Databas_imported_successfully_from", _resourceCulture);
            }
        }

        public static string strEarlyLeave {
            get {
                return ResourceManager.GetString("strEarlyLeave", _resourceCulture);
            }
        }

        /// <summary>
        /// Generic edit label, distinct from the specific edit texts that follow.
        /// </summary>
        public static string strEdit {
            get {
                return ResourceManager.GetString("strEdit", _resourceCulture);
            }
        }

        /// <summary>
        /// Lowercase "field" after the underscore is part of the key.
        /// </summary>
        public static string strEdit_field {
            get {
                return ResourceManager.GetString("strEdit_field", _resourceCulture);
            }
        }

        public static string strEditAccessAreaDetails {
            get {
                return ResourceManager.GetString("strEditAccessAreaDetails", _resourceCulture);
            }
        }

        public static string strEditList {
            get {
                return ResourceManager.GetString("strEditList", _resourceCulture);
            }
        }

        /// <summary>
        /// Key spelled "Manufacture". Match it exactly.
        /// </summary>
        public static string strEditManufacture {
            get {
                return ResourceManager.GetString("strEditManufacture", _resourceCulture);
            }
        }

        /// <summary>
        /// All-capital key.
        /// </summary>
        public static string strELEVATOR {
            get {
                return ResourceManager.GetString("strELEVATOR", _resourceCulture);
            }
        }

        /// <summary>
        /// strEmail is the label, while strEmailEmpty and strEmailInvalid hold separate validation
        /// messages.
        /// </summary>
        public static string strEmail {
            get {
                return ResourceManager.GetString("strEmail", _resourceCulture);
            }
        }

        public static string strEmailEmpty {
            get {
                return ResourceManager.GetString("strEmailEmpty", _resourceCulture);
            }
        }

        public static string strEmailInvalid {
            get {
                return ResourceManager.GetString("strEmailInvalid", _resourceCulture);
            }
        }

        /// <summary>
        /// All-capital key, unrelated to the mixed-case emergency keys below except by prefix.
        /// </summary>
        public static string strEMERGENCY {
            get {
                return ResourceManager.GetString("strEMERGENCY", _resourceCulture);
            }
        }

        /// <summary>
        /// strEmergencyFromRFPanic and strEmergencyRestore are separate entries.
        /// </summary>
        public static string strEmergencyFromRFPanic {
            get {
                return ResourceManager.GetString("strEmergencyFromRFPanic", _resourceCulture);
            }
        }

        public static string strEmergencyRestore {
            get {
                return ResourceManager.GetString("strEmergencyRestore", _resourceCulture);
            }
        }

        public static string strEmpDate {
            get {
                return ResourceManager.GetString("strEmpDate", _resourceCulture);
            }
        }

        /// <summary>
        /// Message text only. This getter checks no password.
        /// </summary>
        public static string strEmpty_password_is_not_allowed {
            get {
                return ResourceManager.GetString("strEmpty_password_is_not_allowed", _resourceCulture);
            }
        }

        /// <summary>
        /// strEnable and strEnabled are separate keys, so the action and the state can differ per
        /// language.
        /// </summary>
        public static string strEnable {
            get {
                return ResourceManager.GetString("strEnable", _resourceCulture);
            }
        }

        public static string strEnable_pop_up_camera_window {
            get {
                return ResourceManager.GetString("strEnable_pop_up_camera_window", _resourceCulture);
            }
        }

        /// <summary>
        /// User-window counterpart of the camera pop-up keys. Each of these pop-up texts is its own
        /// entry.
        /// </summary>
        public static string strEnable_pop_up_user_window {
            get {
                return ResourceManager.GetString("strEnable_pop_up_user_window", _resourceCulture);
            }
        }

        public static string strEnabled {
            get {
                return ResourceManager.GetString("strEnabled", _resourceCulture);
            }
        }

        /// <summary>
        /// Capital run in this key, and in strENEnable further down, must be kept exactly.
        /// </summary>
        public static string strENCENELECSettings {
            get {
                return ResourceManager.GetString("strENCENELECSettings", _resourceCulture);
            }
        }

        /// <summary>
        /// strEnd, strEndConnect, strEndDisconnect and strEndInitialize are four independent
        /// lookups that share a prefix.
        /// </summary>
        public static string strEnd {
            get {
                return ResourceManager.GetString("strEnd", _resourceCulture);
            }
        }

        public static string strEndConnect {
            get {
                return ResourceManager.GetString("strEndConnect", _resourceCulture);
            }
        }

        public static string strEndDisconnect {
            get {
                return ResourceManager.GetString("strEndDisconnect", _resourceCulture);
            }
        }

        /// <summary>
        /// Returns a label only. This code does no byte-order handling.
        /// </summary>
        public static string strEndianness {
            get {
                return ResourceManager.GetString("strEndianness", _resourceCulture);
            }
        }

        public static string strEndInitialize {
            get {
                return ResourceManager.GetString("strEndInitialize", _resourceCulture);
            }
        }

        public static string strENEnable {
            get {
                return ResourceManager.GetString("strENEnable", _resourceCulture);
            }
        }

        public static string strEnglish {
            get {
                return ResourceManager.GetString("strEnglish", _resourceCulture);
            }
        }

        public static string strEnglishUSA {
            get {
                return ResourceManager.GetString("strEnglishUSA", _resourceCulture);
            }
        }

        /// <summary>
        /// Separate entry from strEnter and the Enter-mode messages below.
        /// </summary>
        public static string strEnrollment {
            get {
                return ResourceManager.GetString("strEnrollment", _resourceCulture);
            }
        }

        /// <summary>
        /// Bare enter label. The Enter… mode messages below each have an Exit… counterpart further
        /// down under its own key.
        /// </summary>
        public static string strEnter {
            get {
                return ResourceManager.GetString("strEnter", _resourceCulture);
            }
        }

        /// <summary>
        /// Matched by strExit_Dual_Authentication_mode. The two texts are independent entries.
        /// </summary>
        public static string strEnter_Dual_Authentication_mode {
            get {
                return ResourceManager.GetString("strEnter_Dual_Authentication_mode", _resourceCulture);
            }
        }

        /// <summary>
        /// Matched by strExit_test_mode.
        /// </summary>
        public static string strEnter_test_mode {
            get {
                return ResourceManager.GetString("strEnter_test_mode", _resourceCulture);
            }
        }

        /// <summary>
        /// Matched by strExit_from_Full_area_state. The Exit key adds "from", so the pair is not a
        /// simple prefix swap.
        /// </summary>
        public static string strEnter_to_Full_area_state {
            get {
                return ResourceManager.GetString("strEnter_to_Full_area_state", _resourceCulture);
            }
        }

        /// <summary>
        /// Matched by strExitCardandCard_mode, with the same lowercase "and" in both keys.
        /// </summary>
        public static string strEnterCardandCard_mode {
            get {
                return ResourceManager.GetString("strEnterCardandCard_mode", _resourceCulture);
            }
        }

        public static string strEnterNewNumber {
            get {
                return ResourceManager.GetString("strEnterNewNumber", _resourceCulture);
            }
        }

        /// <summary>
        /// Matched by strExitNoAccessMode.
        /// </summary>
        public static string strEnterNoAccessMode {
            get {
                return ResourceManager.GetString("strEnterNoAccessMode", _resourceCulture);
            }
        }

        /// <summary>
        /// Matched by strExitSecureMode.
        /// </summary>
        public static string strEnterSecureMode {
            get {
                return ResourceManager.GetString("strEnterSecureMode", _resourceCulture);
            }
        }

        /// <summary>
        /// Separate from strEnter, and from strExitEntryAnnunciation, which only contains the word.
        /// </summary>
        public static string strEntry {
            get {
                return ResourceManager.GetString("strEntry", _resourceCulture);
            }
        }

        /// <summary>
        /// Long prompt key with underscores between every word. Copy it exactly when adding a
        /// translation.
        /// </summary>
        public static string strErase_old_Panel_Events_and_System_Messages_before_Import {
            get {
                return ResourceManager.GetString("strErase_old_Panel_Events_and_System_Messages_before_Import", _resourceCulture);
            }
        }

        /// <summary>
        /// strEraseConfigurationsEvents, strEraseNow and strErasePanelEvents are three unrelated
        /// lookups.
        /// </summary>
        public static string strEraseConfigurationsEvents {
            get {
                return ResourceManager.GetString("strEraseConfigurationsEvents", _resourceCulture);
            }
        }

        public static string strEraseNow {
            get {
                return ResourceManager.GetString("strEraseNow", _resourceCulture);
            }
        }

        public static string strErasePanelEvents {
            get {
                return ResourceManager.GetString("strErasePanelEvents", _resourceCulture);
            }
        }

        /// <summary>
        /// strError and strErrors are separate keys, as are the more specific error messages that
        /// follow.
        /// </summary>
        public static string strError {
            get {
                return ResourceManager.GetString("strError", _resourceCulture);
            }
        }

        /// <summary>
        /// Digits and capitals in this key are part of its spelling.
        /// </summary>
        public static string strErrorConCPR25 {
            get {
                return ResourceManager.GetString("strErrorConCPR25", _resourceCulture);
            }
        }

        public static string strErrors {
            get {
                return ResourceManager.GetString("strErrors", _resourceCulture);
            }
        }

        public static string strErrorSending {
            get {
                return ResourceManager.GetString("strErrorSending", _resourceCulture);
            }
        }

        /// <summary>
        /// Combined message under one key rather than two lookups joined together.
        /// </summary>
        public static string strErrorTryAgain {
            get {
                return ResourceManager.GetString("strErrorTryAgain", _resourceCulture);
            }
        }

        public static string strEstonian {
            get {
                return ResourceManager.GetString("strEstonian", _resourceCulture);
            }
        }

        /// <summary>
        /// Region label, read through _resourceCulture like every other entry here.
        /// </summary>
        public static string strEurope {
            get {
                return ResourceManager.GetString("strEurope", _resourceCulture);
            }
        }

        /// <summary>
        /// strEvent, strEvents, strEvents_list and strEvntsList are four different keys.
        /// strEvntsList is spelled without the "e", and each must be read by its exact name.
        /// </summary>
        public static string strEvent {
            get {
                return ResourceManager.GetString("strEvent", _resourceCulture);
            }
        }

        public static string strEventDesc {
            get {
                return ResourceManager.GetString("strEventDesc", _resourceCulture);
            }
        }

        /// <summary>
        /// Returns label text only. No count is computed here.
        /// </summary>
        public static string strEventFilterCounter {
            get {
                return ResourceManager.GetString("strEventFilterCounter", _resourceCulture);
            }
        }

        public static string strEventFromServer {
            get {
                return ResourceManager.GetString("strEventFromServer", _resourceCulture);
            }
        }

        /// <summary>
        /// Plural label, distinct from both list keys that share the stem.
        /// </summary>
        public static string strEvents {
            get {
                return ResourceManager.GetString("strEvents", _resourceCulture);
            }
        }

        public static string strEvents_list {
            get {
                return ResourceManager.GetString("strEvents_list", _resourceCulture);
            }
        }

        public static string strEventValidation {
            get {
                return ResourceManager.GetString("strEventValidation", _resourceCulture);
            }
        }

        public static string strEvery {
            get {
                return ResourceManager.GetString("strEvery", _resourceCulture);
            }
        }

        /// <summary>
        /// Key spelled "Evnts". This is a separate entry from strEvents_list and not an alias for
        /// it.
        /// </summary>
        public static string strEvntsList {
            get {
                return ResourceManager.GetString("strEvntsList", _resourceCulture);
            }
        }

        /// <summary>
        /// Message text only. No duplicate check happens here.
        /// </summary>
        public static string strExcelContainsDuplicates {
            get {
                return ResourceManager.GetString("strExcelContainsDuplicates", _resourceCulture);
            }
        }

        /// <summary>
        /// strExceptionAbort, strExceptionPrefetch and strExceptionUndefined are three separate
        /// entries that only share a prefix.
        /// </summary>
        public static string strExceptionAbort {
            get {
                return ResourceManager.GetString("strExceptionAbort", _resourceCulture);
            }
        }

        public static string strExceptionPrefetch {
            get {
                return ResourceManager.GetString("strExceptionPrefetch", _resourceCulture);
            }
        }

        public static string strExceptionUndefined {
            get {
                return ResourceManager.GetString("strExceptionUndefined", _resourceCulture);
            }
        }

        /// <summary>
        /// Bare exit label. strExit_error and strExitProgram are separate keys.
        /// </summary>
        public static string strExit {
            get {
                return ResourceManager.GetString("strExit", _resourceCulture);
            }
        }

        public static string strExit_Dual_Authentication_mode {
            get {
                return ResourceManager.GetString("strExit_Dual_Authentication_mode", _resourceCulture);
            }
        }

        /// <summary>
        /// Underscore and lowercase "error" belong to the key.
        /// </summary>
        public static string strExit_error {
            get {
                return ResourceManager.GetString("strExit_error", _resourceCulture);
            }
        }

        public static string strExit_from_Full_area_state {
            get {
                return ResourceManager.GetString("strExit_from_Full_area_state", _resourceCulture);
            }
        }

        public static string strExit_test_mode {
            get {
                return ResourceManager.GetString("strExit_test_mode", _resourceCulture);
            }
        }

        public static string strExitCardandCard_mode {
            get {
                return ResourceManager.GetString("strExitCardandCard_mode", _resourceCulture);
            }
        }

        /// <summary>
        /// Contains "Entry" but is unrelated to strEntry.
        /// </summary>
        public static string strExitEntryAnnunciation {
            get {
                return ResourceManager.GetString("strExitEntryAnnunciation", _resourceCulture);
            }
        }

        public static string strExitNoAccessMode {
            get {
                return ResourceManager.GetString("strExitNoAccessMode", _resourceCulture);
            }
        }

        public static string strExitProgram {
            get {
                return ResourceManager.GetString("strExitProgram", _resourceCulture);
            }
        }

        public static string strExitSecureMode {
            get {
                return ResourceManager.GetString("strExitSecureMode", _resourceCulture);
            }
        }

        /// <summary>
        /// Label only. Expanding anything is left to the caller.
        /// </summary>
        public static string strExpandAll {
            get {
                return ResourceManager.GetString("strExpandAll", _resourceCulture);
            }
        }

        public static string strExpired {
            get {
                return ResourceManager.GetString("strExpired", _resourceCulture);
            }
        }

        /// <summary>
        /// strExportAccessEvents, strExportConfigurationsEvents and strExportData are independent
        /// entries.
        /// </summary>
        public static string strExportAccessEvents {
            get {
                return ResourceManager.GetString("strExportAccessEvents", _resourceCulture);
            }
        }

        public static string strExportConfigurationsEvents {
            get {
                return ResourceManager.GetString("strExportConfigurationsEvents", _resourceCulture);
            }
        }

        public static string strExportData {
            get {
                return ResourceManager.GetString("strExportData", _resourceCulture);
            }
        }

        /// <summary>
        /// Capitalised "Mdf" is part of the key.
        /// </summary>
        public static string strExportToMdfFailed {
            get {
                return ResourceManager.GetString("strExportToMdfFailed", _resourceCulture);
            }
        }

        /// <summary>
        /// strExpPhotoFail uses singular "Photo", while strExpPhotosSuc below uses plural "Photos".
        /// Each key must be written with its own form.
        /// </summary>
        public static string strExpPhotoFail {
            get {
                return ResourceManager.GetString("strExpPhotoFail", _resourceCulture);
            }
        }

        public static string strExpPhotosSuc {
            get {
                return ResourceManager.GetString("strExpPhotosSuc", _resourceCulture);
            }
        }

        public static string strExtendedOpenTime {
            get {
                return ResourceManager.GetString("strExtendedOpenTime", _resourceCulture);
            }
        }

        /// <summary>
        /// Property and key both start with a capital "S", unlike strExtensionProp below. The
        /// lookup matches the key with this casing.
        /// </summary>
        public static string StrExtensionAddress {
            get {
                return ResourceManager.GetString("StrExtensionAddress", _resourceCulture);
            }
        }

        /// <summary>
        /// Lowercase "str" prefix here, between two keys that start with "Str".
        /// </summary>
        public static string strExtensionProp {
            get {
                return ResourceManager.GetString("strExtensionProp", _resourceCulture);
            }
        }

        /// <summary>
        /// Capital "S" prefix, matching StrExtensionAddress.
        /// </summary>
        public static string StrExtensionType {
            get {
                return ResourceManager.GetString("StrExtensionType", _resourceCulture);
            }
        }

        public static string strFace {
            get {
                return ResourceManager.GetString("strFace", _resourceCulture);
            }
        }

        /// <summary>
        /// strFacility, strFacilityCodes, strFacilityGreater and strFacilityInvalid are four
        /// separate lookups.
        /// </summary>
        public static string strFacility {
            get {
                return ResourceManager.GetString("strFacility", _resourceCulture);
            }
        }

        public static string strFacilityCodes {
            get {
                return ResourceManager.GetString("strFacilityCodes", _resourceCulture);
            }
        }

        public static string strFacilityGreater {
            get {
                return ResourceManager.GetString("strFacilityGreater", _resourceCulture);
            }
        }

        public static string strFacilityInvalid {
            get {
                return ResourceManager.GetString("strFacilityInvalid", _resourceCulture);
            }
        }

        /// <summary>
        /// strFailed, strFailedToExport and strFailedToRegister each have their own entry.
        /// </summary>
        public static string strFailed {
            get {
                return ResourceManager.GetString("strFailed", _resourceCulture);
            }
        }

        public static string strFailedToExport {
            get {
                return ResourceManager.GetString("strFailedToExport", _resourceCulture);
            }
        }

        public static string strFailedToRegister {
            get {
                return ResourceManager.GetString("strFailedToRegister", _resourceCulture);
            }
        }

        /// <summary>
        /// Display text, which may differ per language. It has no link to the boolean value false.
        /// </summary>
        public static string strFalse {
            get {
                return ResourceManager.GetString("strFalse", _resourceCulture);
            }
        }

        public static string strFarsi {
            get {
                return ResourceManager.GetString("strFarsi", _resourceCulture);
            }
        }

        /// <summary>
        /// strFax, strFaxDefeatMode and strFaxInvalid are three separate entries.
        /// </summary>
        public static string strFax {
            get {
                return ResourceManager.GetString("strFax", _resourceCulture);
            }
        }

        public static string strFaxDefeatMode {
            get {
                return ResourceManager.GetString("strFaxDefeatMode", _resourceCulture);
            }
        }

        public static string strFaxInvalid {
            get {
                return ResourceManager.GetString("strFaxInvalid", _resourceCulture);
            }
        }

        public static string strFebruary {
            get {
                return ResourceManager.GetString("strFebruary", _resourceCulture);
            }
        }

        public static string strFeedback {
            get {
                return ResourceManager.GetString("strFeedback", _resourceCulture);
            }
        }

        /// <summary>
        /// strFieldCantBeDuplicate and strFieldCantBeEmpty are separate validation messages.
        /// strFields is a different label again.
        /// </summary>
        public static string strFieldCantBeDuplicate {
            get {
                return ResourceManager.GetString("strFieldCantBeDuplicate", _resourceCulture);
            }
        }

        public static string strFieldCantBeEmpty {
            get {
                return ResourceManager.GetString("strFieldCantBeEmpty", _resourceCulture);
            }
        }

        public static string strFields {
            get {
                return ResourceManager.GetString("strFields", _resourceCulture);
            }
        }

        /// <summary>
        /// All-lowercase key, distinct from strFiles, strFileName and strFileType.
        /// </summary>
        public static string strfile {
            get {
                return ResourceManager.GetString("strfile", _resourceCulture);
            }
        }

        /// <summary>
        /// Key spelled "not_find" with underscores. Match it exactly.
        /// </summary>
        public static string strFile_not_find {
            get {
                return ResourceManager.GetString("strFile_not_find", _resourceCulture);
            }
        }

        public static string strFileName {
            get {
                return ResourceManager.GetString("strFileName", _resourceCulture);
            }
        }

        /// <summary>
        /// strFileName is the label, and strFileNameEmpty is its separate empty-value message.
        /// </summary>
        public static string strFileNameEmpty {
            get {
                return ResourceManager.GetString("strFileNameEmpty", _resourceCulture);
            }
        }

        public static string strFiles {
            get {
                return ResourceManager.GetString("strFiles", _resourceCulture);
            }
        }

        public static string strFileType {
            get {
                return ResourceManager.GetString("strFileType", _resourceCulture);
            }
        }

        /// <summary>
        /// strFindExtension, strFindExtensionsComplete and strFindExtensionsWrn are three entries.
        /// The last two use the plural "Extensions", and the final one ends in "Wrn".
        /// </summary>
        public static string strFindExtension {
            get {
                return ResourceManager.GetString("strFindExtension", _resourceCulture);
            }
        }

        public static string strFindExtensionsComplete {
            get {
                return ResourceManager.GetString("strFindExtensionsComplete", _resourceCulture);
            }
        }

        public static string strFindExtensionsWrn {
            get {
                return ResourceManager.GetString("strFindExtensionsWrn", _resourceCulture);
            }
        }
    }
}
