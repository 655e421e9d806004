/*
 * Declares platform-invoke bindings to the exports of the native Signer.dll library, covering
 * signing, encryption, verification, time stamps, hashing, certificate queries and configuration,
 * as the export names put it. Each export returns a uint status, and the managed code passes it
 * back to the caller without reading it. Exports that produce text write a BSTR pointer through a
 * ref IntPtr parameter. A same-named overload taking ref string calls that export, copies the BSTR
 * into a managed string and frees it, so callers of that overload hold no native memory
 * afterwards. The class has no field except the library name, so no managed state carries from one
 * call to the next, and no lock is taken around any call.
 */
using System;

namespace CYVETO.CYVETOFramework.Security.CryptoUtils
{
	// Signer.dll para interface com MS CryptoApi v2.0

	internal class SignerComponent
	{
		/// <summary>
		/// Every DllImport in the class names its library through this constant. Because it is a
		/// const, its value is compiled into each attribute, so changing it retargets all the
		/// bindings at once. The runtime finds and loads the library the first time any extern here
		/// is called, not when the class loads. A missing file therefore shows up as
		/// DllNotFoundException at that first call, and a library whose bitness differs from the
		/// process fails to load at that point.
		/// </summary>
		private const string scSignerComponentReference = "Signer.dll";

		/// <summary>
		/// No EntryPoint is set, so the export is looked up by this method's name, and renaming the
		/// declaration changes which export is bound. CharSet.Unicode sends sMessage as a
		/// null-terminated UTF-16 buffer: "ABC" crosses as 6 bytes of text plus a 2-byte
		/// terminator. The export gets the address of a pointer-sized slot, 4 bytes in a 32-bit
		/// process and 8 in a 64-bit one. The wrapper below treats whatever the export stores there
		/// as a BSTR.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint Encode(
			string sMessage,
			ref System.IntPtr psEncodedMessage
			);
		/// <summary>
		/// Overload resolution sends the call on the next lines to the extern only because
		/// psMessage is typed IntPtr, so the two Encode overloads must keep different parameter
		/// types. The method returns the native status unchanged. It assigns rsEncodedMessage only
		/// when the export wrote a non-zero pointer; otherwise the caller's variable keeps its
		/// earlier value, so a reused variable can show text from a previous call.
		/// </summary>
		public static uint Encode(
			string sMessage,
			ref string rsEncodedMessage
			)
		{
			// Starting at zero lets the guard below tell "the export wrote nothing" apart from a
			// returned string.
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			// The status is stored but not tested, so the copy below runs for any status as long
			// as the export wrote a pointer.
			uiResult = Encode(sMessage, ref psMessage);

			// When the export left the slot at zero, both the copy and the free are skipped, so
			// the BSTR helpers are never handed a zero pointer.
			if(psMessage != System.IntPtr.Zero)
			{
				// PtrToStringBSTR reads the byte-length prefix stored just before the characters
				// instead of scanning for a terminator, so embedded null characters survive the
				// copy. For example, a BSTR whose prefix says 8 bytes yields a 4-character string.
				rsEncodedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				// This must come after the copy, because freeing first would leave PtrToStringBSTR
				// reading released memory. FreeBSTR releases through the COM string allocator, so
				// the pairing matches a BSTR that was allocated that way.
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			// Nothing here turns a status into an exception or gives particular values a meaning,
			// so callers must test the returned value themselves.
			return uiResult;
		}

		/// <summary>
		/// The only output is the status. Both strings are input-only UTF-16 pointers, so any text
		/// the export writes into their buffers is not copied back into managed strings.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncodeToFile(
			string sMessage,
			string sEncodedMessageFile
			);

		/// <summary>
		/// Marshalled the same way as Encode, but the input is named sFiles. This layer does not
		/// split or check it, so the caller must build whatever path or list format the export
		/// accepts.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncodeFile(
			string sFiles,
			ref System.IntPtr psEncodedFilesMessage
			);
		/// <summary>
		/// Uses the same zero-initialise, call, copy and free sequence as the Encode wrapper. If
		/// the export returns a zero pointer, rsEncodedFilesMessage stays as the caller left it.
		/// </summary>
		public static uint EncodeFile(
			string sFiles,
			ref string rsEncodedFilesMessage
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = EncodeFile(sFiles, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsEncodedFilesMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Passes two strings through unchanged. A null string argument reaches the export as a
		/// null pointer, not as an empty buffer, so null and "" arrive differently.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncodeFileToFile(
			string sFiles,
			string sEncodedFiles
			);

		/// <summary>
		/// uiAddCerts follows the output slot. Being unsigned, a value such as 0x80000000 arrives
		/// as is rather than as a negative number. Platform invoke passes arguments by position, so
		/// this order must match the export's parameter order exactly.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint Sign(
			string sMessage,
			ref System.IntPtr psSignedMessage,
			uint uiAddCerts
			);
		/// <summary>
		/// Forwards sMessage and uiAddCerts unchanged. It neither checks uiAddCerts nor looks at
		/// the status before copying the returned BSTR into rsSignedMessage.
		/// </summary>
		public static uint Sign(
			string sMessage,
			ref string rsSignedMessage,
			uint uiAddCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = Sign(sMessage, ref psMessage, uiAddCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// File-output form of Sign with no output pointer. The caller learns only the status from
		/// this call, not what the export produced.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignToFile(
			string sMessage,
			string sSignedMessageFile,
			uint uiAddCerts
			);

		/// <summary>
		/// Two uint flags follow the output slot. No calling convention is given, so the default
		/// Winapi applies, which on 32-bit Windows is stdcall with the callee cleaning the stack. A
		/// declared parameter list that differs from the export's would unbalance that stack.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignUseLastCerts(
			string sMessage,
			ref System.IntPtr psSignedMessage,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);
		/// <summary>
		/// Both flags are uint, so swapping uiAddCerts and uiCanChangeCerts in the call would still
		/// compile while sending each value to the other parameter; the order here matches the
		/// extern.
		/// </summary>
		public static uint SignUseLastCerts(
			string sMessage,
			ref string rsSignedMessage,
			uint uiAddCerts,
			uint uiCanChangeCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignUseLastCerts(sMessage, ref psMessage, uiAddCerts, uiCanChangeCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Four inputs, returning only the status. The two uint flags come after the two strings,
		/// in the same order as in SignUseLastCerts.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignToFileUseLastCerts(
			string sMessage,
			string sSignedMessageFile,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);

		/// <summary>
		/// Same shape as Sign. The export writes a pointer into psDetachedSignature, and the
		/// overload below converts it to text.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignDetached(
			string sMessage,
			ref System.IntPtr psDetachedSignature,
			uint uiAddCerts
			);
		/// <summary>
		/// PtrToStringBSTR builds a new managed string, so rsDetachedSignature stays valid after
		/// the BSTR it came from is freed two lines later.
		/// </summary>
		public static uint SignDetached(
			string sMessage,
			ref string rsDetachedSignature,
			uint uiAddCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignDetached(sMessage, ref psMessage, uiAddCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsDetachedSignature = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Passes the destination name and uiAddCerts as given. With no output pointer, nothing
		/// needs freeing on the managed side.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignToFileDetached(
			string sMessage,
			string sDetachedSignatureFile,
			uint uiAddCerts
			);

		/// <summary>
		/// Combines the detached-output slot with both uint flags. The ref IntPtr is passed as the
		/// address of the caller's variable, so the export writes straight into it.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignDetachedUseLastCerts(
			string sMessage,
			ref System.IntPtr psDetachedSignature,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);
		/// <summary>
		/// A caller who needs the raw pointer, for example to hand it on without copying, has to
		/// call the extern overload and free the BSTR itself. This wrapper always copies into a
		/// string when a pointer comes back.
		/// </summary>
		public static uint SignDetachedUseLastCerts(
			string sMessage,
			ref string rsDetachedSignature,
			uint uiAddCerts,
			uint uiCanChangeCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignDetachedUseLastCerts(sMessage, ref psMessage, uiAddCerts, uiCanChangeCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsDetachedSignature = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Four-argument file-output form. Both flags are positional uint values after the two
		/// strings.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignToFileDetachedUseLastCerts(
			string sMessage,
			string sDetachedSignatureFile,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);

		/// <summary>
		/// File-input counterpart of Sign. sFiles crosses as a UTF-16 pointer exactly like
		/// sMessage, and this layer does not check that the named files exist.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignFile(
			string sFiles,
			ref System.IntPtr psSignedFilesMessage,
			uint uiAddCerts
			);
		/// <summary>
		/// The size of the copied text comes from the BSTR's own length prefix, so no length limit
		/// is applied on the managed side.
		/// </summary>
		public static uint SignFile(
			string sFiles,
			ref string rsSignedFilesMessage,
			uint uiAddCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignFile(sFiles, ref psMessage, uiAddCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedFilesMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// File-to-file form with uiAddCerts. The status is the only thing that comes back.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignFileToFile(
			string sFiles,
			string sSignedFiles,
			uint uiAddCerts
			);

		/// <summary>
		/// The output slot is the second parameter, ahead of both flags, the same layout as the
		/// other UseLastCerts declarations that return text.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignFileUseLastCerts(
			string sFiles,
			ref System.IntPtr psSignedFilesMessage,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);
		/// <summary>
		/// rsSignedFilesMessage is assigned only inside the non-zero branch. A status that looks
		/// like success together with a zero pointer therefore leaves the caller's string
		/// unchanged.
		/// </summary>
		public static uint SignFileUseLastCerts(
			string sFiles,
			ref string rsSignedFilesMessage,
			uint uiAddCerts,
			uint uiCanChangeCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignFileUseLastCerts(sFiles, ref psMessage, uiAddCerts, uiCanChangeCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedFilesMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Passes two names and two flags through and returns the status.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignFileToFileUseLastCerts(
			string sFiles,
			string sSignedFiles,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);

		/// <summary>
		/// Same layout as SignDetached, with sFiles in place of sMessage.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignFileDetached(
			string sFiles,
			ref System.IntPtr psDetachedSignature,
			uint uiAddCerts
			);
		/// <summary>
		/// uiAddCerts goes through unchanged. The detached result is copied out only when a pointer
		/// was written.
		/// </summary>
		public static uint SignFileDetached(
			string sFiles,
			ref string rsDetachedSignature,
			uint uiAddCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignFileDetached(sFiles, ref psMessage, uiAddCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsDetachedSignature = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// The second string is declared input-only, so text the export might write into its buffer
		/// is not seen by managed code.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignFileToFileDetached(
			string sFiles,
			string sDetachedSignatureFiles,
			uint uiAddCerts
			);
		
		/// <summary>
		/// The output slot comes before uiAddCerts, so a call built from the file-output form's
		/// argument order would not line up with this one.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignFileDetachedUseLastCerts(
			string sFiles,
			ref System.IntPtr psDetachedSignature,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);
		/// <summary>
		/// Like the other four-argument wrappers, this one names its local psMessage even though it
		/// holds a detached result, so the variable's name says nothing about its content.
		/// </summary>
		public static uint SignFileDetachedUseLastCerts(
			string sFiles,
			ref string rsDetachedSignature,
			uint uiAddCerts,
			uint uiCanChangeCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignFileDetachedUseLastCerts(sFiles, ref psMessage, uiAddCerts, uiCanChangeCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsDetachedSignature = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Last of the file-signing forms. It takes four inputs and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignFileToFileDetachedUseLastCerts(
			string sFiles,
			string sDetachedSignatureFiles,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);

		/// <summary>
		/// Unlike the other signing forms, this one has no uint options: one input string and one
		/// output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignAuthenticationString(
			string sAuthenticationString,
			ref System.IntPtr psSignedAuthenticationString
			);
		/// <summary>
		/// Returns the status and, when a pointer came back, the converted text in
		/// rsSignedAuthenticationString.
		/// </summary>
		public static uint SignAuthenticationString(
			string sAuthenticationString,
			ref string rsSignedAuthenticationString
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignAuthenticationString(sAuthenticationString, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedAuthenticationString = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Layout matches Encode: one input string, one output slot, no options.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint Encrypt(
			string sMessage,
			ref System.IntPtr psEncryptedMessage
			);
		/// <summary>
		/// A zero-length BSTR is a non-zero pointer with a prefix of 0. It passes the guard and
		/// produces an empty string, so rsEncryptedMessage becomes "" rather than keeping its old
		/// value.
		/// </summary>
		public static uint Encrypt(
			string sMessage,
			ref string rsEncryptedMessage
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = Encrypt(sMessage, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsEncryptedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Returns the status only. Both strings are input-only UTF-16 pointers.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncryptToFile(
			string sMessage,
			string sEncryptedMessageFile
			);

		/// <summary>
		/// Takes uiCanChangeCerts alone, without uiAddCerts, so its third parameter differs from
		/// the UseLastCerts signing forms. Code moved between the two families must drop or add a
		/// flag to match.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncryptUseLastCerts(
			string sMessage,
			ref System.IntPtr psEncryptedMessage,
			uint uiCanChangeCerts
			);
		/// <summary>
		/// Forwards the single flag unchanged after the output slot.
		/// </summary>
		public static uint EncryptUseLastCerts(
			string sMessage,
			ref string rsEncryptedMessage,
			uint uiCanChangeCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = EncryptUseLastCerts(sMessage, ref psMessage, uiCanChangeCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsEncryptedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Three inputs: a message, a file name and the single flag.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncryptToFileUseLastCerts(
			string sMessage,
			string sEncryptedMessageFile,
			uint uiCanChangeCerts
			);

		/// <summary>
		/// File-input encryption form. The output slot is the second parameter and there are no
		/// options.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncryptFile(
			string sFiles,
			ref System.IntPtr psEncryptedFilesMessage
			);
		/// <summary>
		/// The extern is chosen because psMessage is an IntPtr local. Declaring that local as
		/// string would make the method call itself recursively.
		/// </summary>
		public static uint EncryptFile(
			string sFiles,
			ref string rsEncryptedFilesMessage
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = EncryptFile(sFiles, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsEncryptedFilesMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}
		
		/// <summary>
		/// Returns the status only. Both names are plain input strings.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncryptFileToFile(
			string sFiles,
			string sEncryptedFiles
			);

		/// <summary>
		/// File-input form carrying only uiCanChangeCerts, the same as EncryptUseLastCerts.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncryptFileUseLastCerts(
			string sFiles,
			ref System.IntPtr psEncryptedFilesMessage,
			uint uiCanChangeCerts
			);
		/// <summary>
		/// If the export writes no pointer, rsEncryptedFilesMessage is unchanged. Callers reusing a
		/// variable should clear it first if they need to tell the two cases apart.
		/// </summary>
		public static uint EncryptFileUseLastCerts(
			string sFiles,
			ref string rsEncryptedFilesMessage,
			uint uiCanChangeCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = EncryptFileUseLastCerts(sFiles, ref psMessage, uiCanChangeCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsEncryptedFilesMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Three inputs, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint EncryptFileToFileUseLastCerts(
			string sFiles,
			string sEncryptedFiles,
			uint uiCanChangeCerts
			);

		/// <summary>
		/// Takes uiAddCerts but not uiCanChangeCerts, so its option list matches Sign rather than
		/// Encrypt.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignAndEncrypt(
			string sMessage,
			ref System.IntPtr psSignedAndEncryptedMessage,
			uint uiAddCerts
			);
		/// <summary>
		/// Copies the combined result into rsSignedAndEncryptedMessage with the same guard, copy
		/// and free order.
		/// </summary>
		public static uint SignAndEncrypt(
			string sMessage,
			ref string rsSignedAndEncryptedMessage,
			uint uiAddCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignAndEncrypt(sMessage, ref psMessage, uiAddCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedAndEncryptedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}
		
		/// <summary>
		/// Returns the status only. The output name is passed as an input string.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignAndEncryptToFile(
			string sMessage,
			string sSignedAndEncryptedMessageFile,
			uint uiAddCerts
			);

		/// <summary>
		/// Carries both flags after the output slot, in the same order as SignUseLastCerts.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignAndEncryptUseLastCerts(
			string sMessage,
			ref System.IntPtr psSignedAndEncryptedMessage,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);
		/// <summary>
		/// The argument order mirrors the extern. Both trailing parameters are uint, so the
		/// compiler cannot catch a swap.
		/// </summary>
		public static uint SignAndEncryptUseLastCerts(
			string sMessage,
			ref string rsSignedAndEncryptedMessage,
			uint uiAddCerts,
			uint uiCanChangeCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignAndEncryptUseLastCerts(sMessage, ref psMessage, uiAddCerts, uiCanChangeCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedAndEncryptedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Four inputs, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignAndEncryptToFileUseLastCerts(
			string sMessage,
			string sSignedAndEncryptedMessageFile,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);

		/// <summary>
		/// File-input form taking uiAddCerts after the output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignAndEncryptFile(
			string sFiles,
			ref System.IntPtr psSignedAndEncryptedFilesMessage,
			uint uiAddCerts
			);
		/// <summary>
		/// Copies the text into rsSignedAndEncryptedFilesMessage only when the export returned a
		/// pointer.
		/// </summary>
		public static uint SignAndEncryptFile(
			string sFiles,
			ref string rsSignedAndEncryptedFilesMessage,
			uint uiAddCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignAndEncryptFile(sFiles, ref psMessage, uiAddCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedAndEncryptedFilesMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Two names and uiAddCerts, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignAndEncryptFileToFile(
			string sFiles,
			string sSignedAndEncryptedFiles,
			uint uiAddCerts
			);

		/// <summary>
		/// File-input form carrying both flags.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignAndEncryptFileUseLastCerts(
			string sFiles,
			ref System.IntPtr psSignedAndEncryptedFilesMessage,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);
		/// <summary>
		/// Four-argument wrapper using the same guard, copy and free sequence. The status is
		/// returned even when nothing was copied.
		/// </summary>
		public static uint SignAndEncryptFileUseLastCerts(
			string sFiles,
			ref string rsSignedAndEncryptedFilesMessage,
			uint uiAddCerts,
			uint uiCanChangeCerts
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignAndEncryptFileUseLastCerts(sFiles, ref psMessage, uiAddCerts, uiCanChangeCerts);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedAndEncryptedFilesMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Four inputs, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignAndEncryptFileToFileUseLastCerts(
			string sFiles,
			string sSignedAndEncryptedFiles,
			uint uiAddCerts,
			uint uiCanChangeCerts
			);

		/// <summary>
		/// One input string and one output slot, with no options. The extra space before ref does
		/// not affect marshalling.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint TimeStamp(
			string sMessage,
			 ref System.IntPtr psTimeStampToken
			);
		/// <summary>
		/// The copy happens only for a non-zero pointer. A caller checking rsTimeStampToken alone
		/// cannot tell a failed call from one that left its old value in place.
		/// </summary>
		public static uint TimeStamp(
			string sMessage,
			ref string rsTimeStampToken
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = TimeStamp(sMessage, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsTimeStampToken = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}
		
		/// <summary>
		/// Returns the status only. Both strings cross as UTF-16 input pointers.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint TimeStampToFile(
			string sMessage,
			string sTimeStampTokenFile
			);

		/// <summary>
		/// File-input form of TimeStamp with the same two-parameter layout.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint TimeStampFile(
			string sFiles,
			 ref System.IntPtr psTimeStampToken
			);
		/// <summary>
		/// Converts the token for the file-input form. Because the copy is bounded by the BSTR
		/// prefix, the managed string has exactly the length the export recorded.
		/// </summary>
		public static uint TimeStampFile(
			string sFiles,
			ref string rsTimeStampToken
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = TimeStampFile(sFiles, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsTimeStampToken = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}
		
		/// <summary>
		/// File-to-file form, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint TimeStampFileToFile(
			string sFiles,
			string sTimeStampTokenFiles
			);

		/// <summary>
		/// Has no output parameter, so the uint status is the only thing this call hands back to
		/// managed code.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint Decode(
			string sEncodedMessage
			);

		/// <summary>
		/// Takes a single input string and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecodeFromFile(
			string sEncodedMessageFile
			);

		/// <summary>
		/// Both the encoded input and sSaveDestination are input-only strings. The managed side
		/// receives nothing but the status.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecodeFile(
			string sEncodedFilesMessage,
			string sSaveDestination
			);

		/// <summary>
		/// Two input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecodeFileFromFile(
			string sEncodedFile,
			string sSaveDestination
			);

		/// <summary>
		/// Has no output slot, so the status is the whole managed-side result of this call.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint Decrypt(
			string sEncryptedMessage
			);

		/// <summary>
		/// Takes a single input string and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecryptFromFile(
			string sEncryptedMessageFile
			);

		/// <summary>
		/// sSaveDestination is passed as a plain UTF-16 input. This layer does not check or create
		/// the destination.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecryptFile(
			string sEncryptedFilesMessage,
			string sSaveDestination
			);

		/// <summary>
		/// Two input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecryptFileFromFile(
			string sEncryptedFile,
			string sSaveDestination
			);

		/// <summary>
		/// Takes one input and returns one status. Any judgement about the signature reaches
		/// managed code only through that uint.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint Verify(
			string sSignedMessage
			);

		/// <summary>
		/// File-input form of Verify, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyFromFile(
			string sSignedMessageFile
			);

		/// <summary>
		/// The detached signature comes first and the message second. Both are strings, so swapping
		/// them compiles without complaint.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyDetached(
			string sDetachedSignature,
			string sMessage
			);

		/// <summary>
		/// Same argument order as VerifyDetached: the signature file name first, then the message.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyFromFileDetached(
			string sDetachedSignatureFile,
			string sMessage
			);

		/// <summary>
		/// Two input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyFile(
			string sSignedFilesMessage,
			string sSaveDestination
			);

		/// <summary>
		/// Two input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyFileFromFile(
			string sSignedFile,
			string sSaveDestination
			);

		/// <summary>
		/// The signature comes first and sFiles second, the same order as VerifyDetached.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyFileDetached(
			string sDetachedSignature,
			string sFiles
			);

		/// <summary>
		/// File-name form of VerifyFileDetached with the same argument order.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyFileFromFileDetached(
			string sDetachedSignatureFile,
			string sFiles
			);

		/// <summary>
		/// A single input string and no output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecryptAndVerify(
			string sSignedAndEncryptedMessage
			);

		/// <summary>
		/// File-name form, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecryptAndVerifyFromFile(
			string sSignedAndEncryptedMessageFile
			);

		/// <summary>
		/// The destination is an input-only string. Only the status returns.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecryptAndVerifyFile(
			string sSignedAndEncryptedFilesMessage,
			string sSaveDestination
			);

		/// <summary>
		/// Two input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DecryptAndVerifyFileFromFile(
			string sSignedAndEncryptedFile,
			string sSaveDestination
			);

		/// <summary>
		/// The token comes first and the message second. Both are strings, so their order is not
		/// checked by the compiler.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyTimeStamp(
			string sTimeStampToken,
			string sMessage
			);

		/// <summary>
		/// File-name form of VerifyTimeStamp with the same argument order.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyTimeStampFromFile(
			string sTimeStampTokenFile,
			string sMessage
			);

		/// <summary>
		/// The token comes first and sFiles second.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyTimeStampFile(
			string sTimeStampToken,
			string sFiles
			);

		/// <summary>
		/// Two input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyTimeStampFileFromFile(
			string sTimeStampTokenFile,
			string sFiles
			);

		/// <summary>
		/// uiCertType is a raw uint. No named values for it are declared here, so callers must pass
		/// numbers the export accepts.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint VerifyCertificateChain(
			uint uiCertType
			);

		/// <summary>
		/// The result comes back through ruiMessageType: the export writes a 4-byte unsigned value
		/// through the address of the caller's variable. No conversion to a named type is done on
		/// the managed side.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetMessageType(
			string sMessage,
			ref uint ruiMessageType
			);

		/// <summary>
		/// The export writes a BSTR pointer through psMessageOID, and the overload below converts
		/// it.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetMessageOID(
			string sMessage,
			ref System.IntPtr psMessageOID
			);
		/// <summary>
		/// Returns the converted text in rsMessageOID. As with the other wrappers, a non-zero
		/// pointer is copied whatever the status.
		/// </summary>
		public static uint GetMessageOID(
			string sMessage,
			ref string rsMessageOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetMessageOID(sMessage, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsMessageOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// A single input string, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessage(
			string sSignedMessage
			);

		/// <summary>
		/// Two input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageFile(
			string sSignedFiles,
			string sSaveDestination
			);

		/// <summary>
		/// The count is written into a 4-byte unsigned slot, so it cannot be negative. The managed
		/// code does not check it against anything.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignatureCount(
			string sSignedMessage,
			ref uint ruiSenderSignatureCount
			);

		/// <summary>
		/// uiIndex comes before the output slot, unlike most text-returning exports, where the slot
		/// follows the inputs.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignature(
			string sSignedMessage,
			uint uiIndex,
			ref System.IntPtr psSenderSignature
			);
		/// <summary>
		/// uiIndex is forwarded without a bounds test. Whether an index is out of range can only be
		/// learned from the returned status or a missing pointer.
		/// </summary>
		public static uint GetSignedMessageSenderSignature(
			string sSignedMessage,
			uint uiIndex,
			ref string rsSenderSignature
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetSignedMessageSenderSignature(sSignedMessage, uiIndex, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSenderSignature = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Same indexed layout: signed message, index, then output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignatureHashAlgorithm(
			string sSignedMessage,
			uint uiIndex,
			ref System.IntPtr psSenderSignatureHashAlgorithm
			);
		/// <summary>
		/// Copies the text into rsSenderSignatureHashAlgorithm when a pointer came back. The index
		/// passes through unchanged.
		/// </summary>
		public static uint GetSignedMessageSenderSignatureHashAlgorithm(
			string sSignedMessage,
			uint uiIndex,
			ref string rsSenderSignatureHashAlgorithm
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetSignedMessageSenderSignatureHashAlgorithm(sSignedMessage, uiIndex, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSenderSignatureHashAlgorithm = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Indexed query with the output slot as the last parameter.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignatureHashEncryptionAlgorithm(
			string sSignedMessage,
			uint uiIndex,
			ref System.IntPtr psSenderSignatureHashEncryptionAlgorithm
			);
		/// <summary>
		/// This wrapper's argument list reaches the same length as the others, and the local is
		/// still named psMessage.
		/// </summary>
		public static uint GetSignedMessageSenderSignatureHashEncryptionAlgorithm(
			string sSignedMessage,
			uint uiIndex,
			ref string rsSenderSignatureHashEncryptionAlgorithm
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetSignedMessageSenderSignatureHashEncryptionAlgorithm(sSignedMessage, uiIndex, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSenderSignatureHashEncryptionAlgorithm = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Writes a count into a 4-byte unsigned slot through the caller's variable's address.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageCertCount(
			string sSignedMessage,
			ref uint ruiCertCount
			);

		/// <summary>
		/// Takes an index but has no output slot, so only the status comes back here.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignatureCert(
			string sSignedMessage,
			uint uiIndex
			);

		/// <summary>
		/// A single input string, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderKeyExchangeCert(
			string sSignedMessage
			);

		/// <summary>
		/// Indexed query whose result arrives as a BSTR pointer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignatureCertSN(
			string sSignedMessage,
			uint uiIndex,
			ref System.IntPtr psSenderSignatureCertSN
			);
		/// <summary>
		/// Converts the indexed result into rsSenderSignatureCertSN. The string is copied by
		/// PtrToStringBSTR before the native buffer is freed.
		/// </summary>
		public static uint GetSignedMessageSenderSignatureCertSN(
			string sSignedMessage,
			uint uiIndex,
			ref string rsSenderSignatureCertSN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetSignedMessageSenderSignatureCertSN(sSignedMessage, uiIndex, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSenderSignatureCertSN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Indexed query returning a BSTR pointer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignatureCertIssuerCN(
			string sSignedMessage,
			uint uiIndex,
			ref System.IntPtr psSenderSignatureCertIssuerCN
			);
		/// <summary>
		/// Uses the same copy-and-free sequence with the index forwarded unchanged.
		/// </summary>
		public static uint GetSignedMessageSenderSignatureCertIssuerCN(
			string sSignedMessage,
			uint uiIndex,
			ref string rsSenderSignatureCertIssuerCN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetSignedMessageSenderSignatureCertIssuerCN(sSignedMessage, uiIndex, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSenderSignatureCertIssuerCN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Indexed query returning a BSTR pointer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignatureCertIssuerStrSimple(
			string sSignedMessage,
			uint uiIndex,
			ref System.IntPtr psSenderSignatureCertIssuerStrSimple
			);
		/// <summary>
		/// Fills rsSenderSignatureCertIssuerStrSimple only on a non-zero pointer.
		/// </summary>
		public static uint GetSignedMessageSenderSignatureCertIssuerStrSimple(
			string sSignedMessage,
			uint uiIndex,
			ref string rsSenderSignatureCertIssuerStrSimple
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetSignedMessageSenderSignatureCertIssuerStrSimple(sSignedMessage, uiIndex, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSenderSignatureCertIssuerStrSimple = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Indexed query returning a BSTR pointer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignatureCertIssuerStrOID(
			string sSignedMessage,
			uint uiIndex,
			ref System.IntPtr psSenderSignatureCertIssuerStrOID
			);
		/// <summary>
		/// Fills rsSenderSignatureCertIssuerStrOID only on a non-zero pointer. The status is
		/// returned either way.
		/// </summary>
		public static uint GetSignedMessageSenderSignatureCertIssuerStrOID(
			string sSignedMessage,
			uint uiIndex,
			ref string rsSenderSignatureCertIssuerStrOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetSignedMessageSenderSignatureCertIssuerStrOID(sSignedMessage, uiIndex, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSenderSignatureCertIssuerStrOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Indexed query returning a BSTR pointer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSignedMessageSenderSignatureCertIssuerStrX500(
			string sSignedMessage,
			uint uiIndex,
			ref System.IntPtr psSenderSignatureCertIssuerStrX500
			);
		/// <summary>
		/// Last of the indexed issuer queries. The order of index then output slot matches the
		/// extern.
		/// </summary>
		public static uint GetSignedMessageSenderSignatureCertIssuerStrX500(
			string sSignedMessage,
			uint uiIndex,
			ref string rsSenderSignatureCertIssuerStrX500
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetSignedMessageSenderSignatureCertIssuerStrX500(sSignedMessage, uiIndex, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSenderSignatureCertIssuerStrX500 = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// The detached signature comes first and the message second; the output slot is third.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedMessageDataAttach(
			string sDetachedSignature,
			string sMessage,
			ref System.IntPtr psSignedMessage
			);
		/// <summary>
		/// The combined result lands in rsSignedMessage. Both inputs are forwarded in the extern's
		/// order.
		/// </summary>
		public static uint SignedMessageDataAttach(
			string sDetachedSignature,
			string sMessage,
			ref string rsSignedMessage
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignedMessageDataAttach(sDetachedSignature, sMessage, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}
		
		/// <summary>
		/// One input string and one output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedMessageDataDetach(
			string sSignedMessage,
			ref System.IntPtr psDetachedSignature
			);
		/// <summary>
		/// Converts the result into rsDetachedSignature with the guard, copy and free sequence.
		/// </summary>
		public static uint SignedMessageDataDetach(
			string sSignedMessage,
			ref string rsDetachedSignature
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignedMessageDataDetach(sSignedMessage, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsDetachedSignature = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Three input strings, returning the status only. The last names the output file.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedMessageDataAttachToFile(
			string sDetachedSignature,
			string sMessage,
			string sSignedFile
			);

		/// <summary>
		/// Two input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedMessageDataDetachToFile(
			string sSignedMessage,
			string sDetachedSignatureFile
			);

		/// <summary>
		/// Same layout as SignedMessageDataAttach, with sFile second.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedMessageDataFileAttach(
			string sDetachedSignature,
			string sFile,
			ref System.IntPtr psSignedMessage
			);
		/// <summary>
		/// Forwards the signature and sFile, in that order, then copies the result.
		/// </summary>
		public static uint SignedMessageDataFileAttach(
			string sDetachedSignature,
			string sFile,
			ref string rsSignedMessage
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignedMessageDataFileAttach(sDetachedSignature, sFile, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}
		
		/// <summary>
		/// Two inputs come before the output slot: the signed message, then sFile.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedMessageDataFileDetach(
			string sSignedMessage,
			string sFile,
			ref System.IntPtr psDetachedSignature
			);
		/// <summary>
		/// Copies into rsDetachedSignature only when a pointer came back.
		/// </summary>
		public static uint SignedMessageDataFileDetach(
			string sSignedMessage,
			string sFile,
			ref string rsDetachedSignature
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignedMessageDataFileDetach(sSignedMessage, sFile, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsDetachedSignature = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Three input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedMessageDataFileAttachToFile(
			string sDetachedSignature,
			string sFile,
			string sSignedFile
			);

		/// <summary>
		/// Three input strings. The output file name is last.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedMessageDataFileDetachToFile(
			string sSignedMessage,
			string sFile,
			string sDetachedSignatureFile
			);

		/// <summary>
		/// The first argument is named as a file but crosses as an ordinary UTF-16 string like the
		/// others.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedFileDataAttach(
			string sDetachedSignatureFile,
			string sMessage,
			ref System.IntPtr psSignedMessage
			);
		/// <summary>
		/// Copies the result into rsSignedMessage. Both inputs go through in the extern's order.
		/// </summary>
		public static uint SignedFileDataAttach(
			string sDetachedSignatureFile,
			string sMessage,
			ref string rsSignedMessage
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignedFileDataAttach(sDetachedSignatureFile, sMessage, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}
		
		/// <summary>
		/// One input string and one output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedFileDataDetach(
			string sSignedFile,
			ref System.IntPtr psDetachedSignature
			);
		/// <summary>
		/// Uses the same copy-and-free sequence. A zero-length result gives "" rather than leaving
		/// the caller's value in place.
		/// </summary>
		public static uint SignedFileDataDetach(
			string sSignedFile,
			ref string rsDetachedSignature
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignedFileDataDetach(sSignedFile, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsDetachedSignature = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Three input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedFileDataAttachToFile(
			string sDetachedSignatureFile,
			string sMessage,
			string sSignedFile
			);

		/// <summary>
		/// Two input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedFileDataDetachToFile(
			string sSignedFile,
			string sDetachedSignatureFile
			);

		/// <summary>
		/// Two names come before the output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedFileDataFileAttach(
			string sDetachedSignatureFile,
			string sFile,
			ref System.IntPtr psSignedMessage
			);
		/// <summary>
		/// Copies the result into rsSignedMessage when the export wrote a pointer.
		/// </summary>
		public static uint SignedFileDataFileAttach(
			string sDetachedSignatureFile,
			string sFile,
			ref string rsSignedMessage
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignedFileDataFileAttach(sDetachedSignatureFile, sFile, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsSignedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}
		
		/// <summary>
		/// The signed file comes first and sFile second, then the output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedFileDataFileDetach(
			string sSignedFile,
			string sFile,
			ref System.IntPtr psDetachedSignature
			);
		/// <summary>
		/// Forwards both names in order and copies the result into rsDetachedSignature.
		/// </summary>
		public static uint SignedFileDataFileDetach(
			string sSignedFile,
			string sFile,
			ref string rsDetachedSignature
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = SignedFileDataFileDetach(sSignedFile, sFile, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsDetachedSignature = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Three input strings, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedFileDataFileAttachToFile(
			string sDetachedSignatureFile,
			string sFile,
			string sSignedFile
			);

		/// <summary>
		/// Three input strings. The destination is last.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SignedFileDataFileDetachToFile(
			string sSignedFile,
			string sFile,
			string sDetachedSignatureFile
			);

		/// <summary>
		/// Takes no arguments. CharSet has no effect here because no string crosses, and the status
		/// is the only result.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetPresentCardCSP();

		/// <summary>
		/// Takes no arguments and returns the status only. Any choice it makes is not reported back
		/// through this signature.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SelectCryptographicServiceProvider();

		/// <summary>
		/// uiHashAlg is a raw 32-bit number. No named values are declared here, so the numbers the
		/// export accepts must come from the caller.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetHash(
			string sMessage,
			uint uiHashAlg,
			ref System.IntPtr psHash
			);
		/// <summary>
		/// Forwards sMessage and uiHashAlg unchanged and copies the result into rsHash. An
		/// unrecognised uiHashAlg can show up only through the status or a zero pointer.
		/// </summary>
		public static uint GetHash(
			string sMessage,
			uint uiHashAlg,
			ref string rsHash
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetHash(sMessage, uiHashAlg, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsHash = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Same parameters as GetHash, with sFiles as the input.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetHashFile(
			string sFiles,
			uint uiHashAlg,
			ref System.IntPtr psHash
			);
		/// <summary>
		/// Copies the file result into rsHash using the same sequence.
		/// </summary>
		public static uint GetHashFile(
			string sFiles,
			uint uiHashAlg,
			ref string rsHash
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetHashFile(sFiles, uiHashAlg, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsHash = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Same layout as GetHash; the result slot is named psHashEncoded.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetHashEncoded(
			string sMessage,
			uint uiHashAlg,
			ref System.IntPtr psHashEncoded
			);
		/// <summary>
		/// The converted text goes into rsHashEncoded. As elsewhere, it is copied even if the
		/// status is not the success value.
		/// </summary>
		public static uint GetHashEncoded(
			string sMessage,
			uint uiHashAlg,
			ref string rsHashEncoded
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetHashEncoded(sMessage, uiHashAlg, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsHashEncoded = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// File-input form of GetHashEncoded.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetHashEncodedFile(
			string sFiles,
			uint uiHashAlg,
			ref System.IntPtr psHashEncoded
			);
		/// <summary>
		/// Forwards sFiles and uiHashAlg unchanged, then copies and frees the result.
		/// </summary>
		public static uint GetHashEncodedFile(
			string sFiles,
			uint uiHashAlg,
			ref string rsHashEncoded
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetHashEncodedFile(sFiles, uiHashAlg, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsHashEncoded = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Two input strings, issuer first and serial second. Both are strings, so the compiler
		/// cannot catch a swap.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetLastCertSenderSignatureForIssuerAndSN(
			string sIssuer,
			string sSN
			);

		/// <summary>
		/// Same argument order as the previous declaration, issuer then serial.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetLastCertSenderKeyExchangeForIssuerAndSN(
			string sIssuer,
			string sSN
			);

		/// <summary>
		/// Same two-string layout, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetLastCertReceiverKeyExchangeForIssuerAndSN(
			string sIssuer,
			string sSN
			);

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetDefaultCertSenderSignature();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetDefaultCertSenderKeyExchange();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetDefaultCertReceiverKeyExchange();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetDefaultCertSenderAuthentication();

		/// <summary>
		/// One of a run of no-argument exports. The managed side passes nothing and receives only
		/// the status.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowDefaultCertSenderSignature();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowDefaultCertSenderKeyExchange();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowDefaultCertReceiverKeyExchange();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowDefaultCertSenderAuthentication();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowLastCertSenderSignature();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowLastCertSenderKeyExchange();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowLastCertReceiverKeyExchange();

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowLastCertTimeStampSignature();

		/// <summary>
		/// Passes the certificate text as a UTF-16 input string. Nothing here checks its format.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowCertPem(
			string sCertPem
			);

		/// <summary>
		/// Both uint arguments are passed as given. The names alone carry no constraint in the
		/// managed code.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ShowDefaultOptionsDlg(
			uint uiReserved1,
			uint uiReserved2
			);

		/// <summary>
		/// The uiCertType value is forwarded raw, as in VerifyCertificateChain.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ReleaseLastCert(
			uint uiCertType
			);

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ReleaseAllLastCerts();

		/// <summary>
		/// The two strings go in and a count comes back through a 4-byte unsigned slot. The count
		/// is written into the caller's variable, which must be assigned before the call because it
		/// is passed by ref.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint DeleteCerts(
			string sCSP,
			string sContainerStr,
			ref uint ruiDeletedCertsNumber
			);

		/// <summary>
		/// uiGuidForm comes before the output slot and is forwarded as a raw uint.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint CreateGuid(
			uint uiGuidForm,
			ref System.IntPtr psGuid
			);
		/// <summary>
		/// Copies the generated text into rsGuid. Two calls give two separate managed strings,
		/// since each BSTR is copied and then freed.
		/// </summary>
		public static uint CreateGuid(
			uint uiGuidForm,
			ref string rsGuid
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = CreateGuid(uiGuidForm, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsGuid = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Seven parameters. uiPort is an unsigned 32-bit value, so port 25 crosses as 0x00000019.
		/// The six strings are UTF-16 inputs, and none of them is read back after the call.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SendMail(
			string sServer,
			uint uiPort,
			string sFrom,
			string sTo,
			string sReplyTo,
			string sSubject,
			string sMessage
			);

		/// <summary>
		/// A single input string naming the destination, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint LastMessageSaveAs(
			string sSaveDestination
			);

		/// <summary>
		/// Takes no arguments and returns the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint ReleaseLastMessage();

		/// <summary>
		/// lFlags is a C# long, which is 64 bits on every platform, so the export receives an
		/// 8-byte integer in that position. The output slot comes last, after four strings and the
		/// flags.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetFileNameDlg(
			string sFolder,
			string sFile,
			string sTitle,
			string sFilter,
			long lFlags,
			ref System.IntPtr psFileName
			);
		/// <summary>
		/// Forwards all five inputs in order and copies the chosen name into rsFileName when a
		/// pointer came back. If no pointer is written, the caller's previous value remains.
		/// </summary>
		public static uint GetFileNameDlg(
			string sFolder,
			string sFile,
			string sTitle,
			string sFilter,
			long lFlags,
			ref string rsFileName
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetFileNameDlg(sFolder, sFile, sTitle, sFilter, lFlags, ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsFileName = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs; the single parameter is the output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint About(
			ref System.IntPtr psAbout
			);
		/// <summary>
		/// Copies the text into rsAbout using the same guard, copy and free sequence.
		/// </summary>
		public static uint About(
			ref string rsAbout
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = About(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsAbout = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// The value comes back through a 16-bit signed slot, so it lies between -32768 and 32767.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastMessageStatus(
			ref short rnLastMessageStatus
			);

		/// <summary>
		/// Has no inputs, only an output slot. Nothing on the managed side ties it to any earlier
		/// call.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastMessage(
			ref System.IntPtr psLastMessage
			);
		/// <summary>
		/// Copies the result into rsLastMessage. The text is read through the BSTR prefix, so any
		/// embedded null characters are kept.
		/// </summary>
		public static uint GetLastMessage(
			ref string rsLastMessage
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastMessage(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastMessageEncoded(
			ref System.IntPtr psLastMessageEncoded
			);
		/// <summary>
		/// Copies the result into rsLastMessageEncoded when a pointer came back.
		/// </summary>
		public static uint GetLastMessageEncoded(
			ref string rsLastMessageEncoded
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastMessageEncoded(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastMessageEncoded = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// No declaration in this class sets SetLastError, so the runtime does not capture the
		/// Win32 last-error value after these calls. Marshal.GetLastWin32Error therefore does not
		/// report them, and any error number has to come from exports like this one.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastErrorNumber();

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastErrorStr(
			ref System.IntPtr psLastErrorStr
			);
		/// <summary>
		/// Copies the error text into rsLastErrorStr. If the export writes no pointer, the variable
		/// keeps whatever it held.
		/// </summary>
		public static uint GetLastErrorStr(
			ref string rsLastErrorStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastErrorStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastErrorStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Takes no arguments and returns a uint directly, with no output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastErrorSignatureNumber();

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastErrorSignatureStr(
			ref System.IntPtr psLastErrorSignatureStr
			);
		/// <summary>
		/// Copies the result into rsLastErrorSignatureStr using the same sequence.
		/// </summary>
		public static uint GetLastErrorSignatureStr(
			ref string rsLastErrorSignatureStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastErrorSignatureStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastErrorSignatureStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastAuthAttrSigningTime(
			ref System.IntPtr psLastAuthAttrSigningTime
			);
		/// <summary>
		/// Returns the text as the export produced it. No date parsing happens on the managed side.
		/// </summary>
		public static uint GetLastAuthAttrSigningTime(
			ref string rsLastAuthAttrSigningTime
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastAuthAttrSigningTime(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastAuthAttrSigningTime = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignaturePem(
			ref System.IntPtr psLastCertSenderSignaturePem
			);
		/// <summary>
		/// Copies the certificate text into rsLastCertSenderSignaturePem. Its length comes from the
		/// BSTR prefix, so multi-line text is copied in full.
		/// </summary>
		public static uint GetLastCertSenderSignaturePem(
			ref string rsLastCertSenderSignaturePem
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignaturePem(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignaturePem = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// The text is sent as a UTF-16 input string. The managed side keeps no copy of it.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetLastCertSenderSignaturePem(
			string sLastCertSenderSignaturePem
			);

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureSN(
			ref System.IntPtr psLastCertSenderSignatureSN
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderSignatureSN only when a pointer came back.
		/// </summary>
		public static uint GetLastCertSenderSignatureSN(
			ref string rsLastCertSenderSignatureSN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureSN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureSN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureNotBefore(
			ref System.IntPtr psLastCertSenderSignatureNotBefore
			);
		/// <summary>
		/// Returns the text unparsed. Any conversion to a date is left to the caller.
		/// </summary>
		public static uint GetLastCertSenderSignatureNotBefore(
			ref string rsLastCertSenderSignatureNotBefore
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureNotBefore(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureNotBefore = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureNotAfter(
			ref System.IntPtr psLastCertSenderSignatureNotAfter
			);
		/// <summary>
		/// Returns the text unparsed, in the same way as the NotBefore getter.
		/// </summary>
		public static uint GetLastCertSenderSignatureNotAfter(
			ref string rsLastCertSenderSignatureNotAfter
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureNotAfter(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureNotAfter = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureStr(
			ref System.IntPtr psLastCertSenderSignatureStr
			);
		/// <summary>
		/// Copies and frees the result. The status is passed back whether or not a string was
		/// copied.
		/// </summary>
		public static uint GetLastCertSenderSignatureStr(
			ref string rsLastCertSenderSignatureStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureSubjectCN(
			ref System.IntPtr psLastCertSenderSignatureSubjectCN
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderSignatureSubjectCN when a pointer came back.
		/// </summary>
		public static uint GetLastCertSenderSignatureSubjectCN(
			ref string rsLastCertSenderSignatureSubjectCN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureSubjectCN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureSubjectCN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureSubjectE(
			ref System.IntPtr psLastCertSenderSignatureSubjectE
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderSignatureSubjectE using the same sequence.
		/// </summary>
		public static uint GetLastCertSenderSignatureSubjectE(
			ref string rsLastCertSenderSignatureSubjectE
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureSubjectE(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureSubjectE = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureSubjectStrSimple(
			ref System.IntPtr psLastCertSenderSignatureSubjectStrSimple
			);
		/// <summary>
		/// Copies the result when a pointer came back; otherwise the variable is unchanged.
		/// </summary>
		public static uint GetLastCertSenderSignatureSubjectStrSimple(
			ref string rsLastCertSenderSignatureSubjectStrSimple
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureSubjectStrSimple(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureSubjectStrSimple = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureSubjectStrOID(
			ref System.IntPtr psLastCertSenderSignatureSubjectStrOID
			);
		/// <summary>
		/// Uses the same copy-then-free order as the other wrappers.
		/// </summary>
		public static uint GetLastCertSenderSignatureSubjectStrOID(
			ref string rsLastCertSenderSignatureSubjectStrOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureSubjectStrOID(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureSubjectStrOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureSubjectStrX500(
			ref System.IntPtr psLastCertSenderSignatureSubjectStrX500
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderSignatureSubjectStrX500.
		/// </summary>
		public static uint GetLastCertSenderSignatureSubjectStrX500(
			ref string rsLastCertSenderSignatureSubjectStrX500
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureSubjectStrX500(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureSubjectStrX500 = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureIssuerCN(
			ref System.IntPtr psLastCertSenderSignatureIssuerCN
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderSignatureIssuerCN when a pointer came back.
		/// </summary>
		public static uint GetLastCertSenderSignatureIssuerCN(
			ref string rsLastCertSenderSignatureIssuerCN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureIssuerCN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureIssuerCN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureIssuerStrSimple(
			ref System.IntPtr psLastCertSenderSignatureIssuerStrSimple
			);
		/// <summary>
		/// Copies and frees the result; the status is passed back unchanged.
		/// </summary>
		public static uint GetLastCertSenderSignatureIssuerStrSimple(
			ref string rsLastCertSenderSignatureIssuerStrSimple
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureIssuerStrSimple(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureIssuerStrSimple = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureIssuerStrOID(
			ref System.IntPtr psLastCertSenderSignatureIssuerStrOID
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderSignatureIssuerStrOID.
		/// </summary>
		public static uint GetLastCertSenderSignatureIssuerStrOID(
			ref string rsLastCertSenderSignatureIssuerStrOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureIssuerStrOID(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureIssuerStrOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderSignatureIssuerStrX500(
			ref System.IntPtr psLastCertSenderSignatureIssuerStrX500
			);
		/// <summary>
		/// Last of the sender-signature getters. It uses the same guard, copy and free sequence.
		/// </summary>
		public static uint GetLastCertSenderSignatureIssuerStrX500(
			ref string rsLastCertSenderSignatureIssuerStrX500
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderSignatureIssuerStrX500(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderSignatureIssuerStrX500 = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangePem(
			ref System.IntPtr psLastCertSenderKeyExchangePem
			);
		/// <summary>
		/// Copies the text into rsLastCertSenderKeyExchangePem when a pointer came back.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangePem(
			ref string rsLastCertSenderKeyExchangePem
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangePem(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangePem = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// A single input string, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetLastCertSenderKeyExchangePem(
			string sLastCertSenderKeyExchangePem
			);

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeSN(
			ref System.IntPtr psLastCertSenderKeyExchangeSN
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderKeyExchangeSN.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeSN(
			ref string rsLastCertSenderKeyExchangeSN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeSN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeSN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeNotBefore(
			ref System.IntPtr psLastCertSenderKeyExchangeNotBefore
			);
		/// <summary>
		/// Returns the text unparsed.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeNotBefore(
			ref string rsLastCertSenderKeyExchangeNotBefore
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeNotBefore(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeNotBefore = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeNotAfter(
			ref System.IntPtr psLastCertSenderKeyExchangeNotAfter
			);
		/// <summary>
		/// Returns the text unparsed.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeNotAfter(
			ref string rsLastCertSenderKeyExchangeNotAfter
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeNotAfter(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeNotAfter = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeStr(
			ref System.IntPtr psLastCertSenderKeyExchangeStr
			);
		/// <summary>
		/// Copies and frees the result. The status is passed back even if nothing was copied.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeStr(
			ref string rsLastCertSenderKeyExchangeStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeSubjectCN(
			ref System.IntPtr psLastCertSenderKeyExchangeSubjectCN
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderKeyExchangeSubjectCN.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeSubjectCN(
			ref string rsLastCertSenderKeyExchangeSubjectCN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeSubjectCN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeSubjectCN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeSubjectE(
			ref System.IntPtr psLastCertSenderKeyExchangeSubjectE
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderKeyExchangeSubjectE.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeSubjectE(
			ref string rsLastCertSenderKeyExchangeSubjectE
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeSubjectE(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeSubjectE = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeSubjectStrSimple(
			ref System.IntPtr psLastCertSenderKeyExchangeSubjectStrSimple
			);
		/// <summary>
		/// Copies the result when a pointer came back.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeSubjectStrSimple(
			ref string rsLastCertSenderKeyExchangeSubjectStrSimple
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeSubjectStrSimple(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeSubjectStrSimple = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeSubjectStrOID(
			ref System.IntPtr psLastCertSenderKeyExchangeSubjectStrOID
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderKeyExchangeSubjectStrOID.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeSubjectStrOID(
			ref string rsLastCertSenderKeyExchangeSubjectStrOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeSubjectStrOID(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeSubjectStrOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeSubjectStrX500(
			ref System.IntPtr psLastCertSenderKeyExchangeSubjectStrX500
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderKeyExchangeSubjectStrX500.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeSubjectStrX500(
			ref string rsLastCertSenderKeyExchangeSubjectStrX500
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeSubjectStrX500(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeSubjectStrX500 = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeIssuerCN(
			ref System.IntPtr psLastCertSenderKeyExchangeIssuerCN
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderKeyExchangeIssuerCN.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeIssuerCN(
			ref string rsLastCertSenderKeyExchangeIssuerCN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeIssuerCN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeIssuerCN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeIssuerStrSimple(
			ref System.IntPtr psLastCertSenderKeyExchangeIssuerStrSimple
			);
		/// <summary>
		/// Copies the result when a pointer came back.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeIssuerStrSimple(
			ref string rsLastCertSenderKeyExchangeIssuerStrSimple
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeIssuerStrSimple(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeIssuerStrSimple = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeIssuerStrOID(
			ref System.IntPtr psLastCertSenderKeyExchangeIssuerStrOID
			);
		/// <summary>
		/// Copies the result into rsLastCertSenderKeyExchangeIssuerStrOID.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeIssuerStrOID(
			ref string rsLastCertSenderKeyExchangeIssuerStrOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeIssuerStrOID(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeIssuerStrOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertSenderKeyExchangeIssuerStrX500(
			ref System.IntPtr psLastCertSenderKeyExchangeIssuerStrX500
			);
		/// <summary>
		/// Last of the sender key-exchange getters. It uses the same sequence.
		/// </summary>
		public static uint GetLastCertSenderKeyExchangeIssuerStrX500(
			ref string rsLastCertSenderKeyExchangeIssuerStrX500
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertSenderKeyExchangeIssuerStrX500(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertSenderKeyExchangeIssuerStrX500 = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangePem(
			ref System.IntPtr psLastCertReceiverKeyExchangePem
			);
		/// <summary>
		/// Copies the text into rsLastCertReceiverKeyExchangePem when a pointer came back.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangePem(
			ref string rsLastCertReceiverKeyExchangePem
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangePem(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangePem = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// A single input string, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetLastCertReceiverKeyExchangePem(
			string sLastCertReceiverKeyExchangePem
			);

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeSN(
			ref System.IntPtr psLastCertReceiverKeyExchangeSN
			);
		/// <summary>
		/// Copies the result into rsLastCertReceiverKeyExchangeSN.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeSN(
			ref string rsLastCertReceiverKeyExchangeSN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeSN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeSN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeNotBefore(
			ref System.IntPtr psLastCertReceiverKeyExchangeNotBefore
			);
		/// <summary>
		/// Returns the text unparsed.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeNotBefore(
			ref string rsLastCertReceiverKeyExchangeNotBefore
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeNotBefore(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeNotBefore = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeNotAfter(
			ref System.IntPtr psLastCertReceiverKeyExchangeNotAfter
			);
		/// <summary>
		/// Returns the text unparsed.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeNotAfter(
			ref string rsLastCertReceiverKeyExchangeNotAfter
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeNotAfter(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeNotAfter = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeStr(
			ref System.IntPtr psLastCertReceiverKeyExchangeStr
			);
		/// <summary>
		/// Copies and frees the result.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeStr(
			ref string rsLastCertReceiverKeyExchangeStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeSubjectCN(
			ref System.IntPtr psLastCertReceiverKeyExchangeSubjectCN
			);
		/// <summary>
		/// Copies the result into rsLastCertReceiverKeyExchangeSubjectCN.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeSubjectCN(
			ref string rsLastCertReceiverKeyExchangeSubjectCN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeSubjectCN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeSubjectCN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeSubjectE(
			ref System.IntPtr psLastCertReceiverKeyExchangeSubjectE
			);
		/// <summary>
		/// Copies the result into rsLastCertReceiverKeyExchangeSubjectE.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeSubjectE(
			ref string rsLastCertReceiverKeyExchangeSubjectE
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeSubjectE(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeSubjectE = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeSubjectStrSimple(
			ref System.IntPtr psLastCertReceiverKeyExchangeSubjectStrSimple
			);
		/// <summary>
		/// Copies the result when a pointer came back.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeSubjectStrSimple(
			ref string rsLastCertReceiverKeyExchangeSubjectStrSimple
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeSubjectStrSimple(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeSubjectStrSimple = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeSubjectStrOID(
			ref System.IntPtr psLastCertReceiverKeyExchangeSubjectStrOID
			);
		/// <summary>
		/// Copies the result into rsLastCertReceiverKeyExchangeSubjectStrOID.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeSubjectStrOID(
			ref string rsLastCertReceiverKeyExchangeSubjectStrOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeSubjectStrOID(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeSubjectStrOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeSubjectStrX500(
			ref System.IntPtr psLastCertReceiverKeyExchangeSubjectStrX500
			);
		/// <summary>
		/// Copies the result into rsLastCertReceiverKeyExchangeSubjectStrX500.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeSubjectStrX500(
			ref string rsLastCertReceiverKeyExchangeSubjectStrX500
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeSubjectStrX500(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeSubjectStrX500 = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeIssuerCN(
			ref System.IntPtr psLastCertReceiverKeyExchangeIssuerCN
			);
		/// <summary>
		/// Copies the result into rsLastCertReceiverKeyExchangeIssuerCN.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeIssuerCN(
			ref string rsLastCertReceiverKeyExchangeIssuerCN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeIssuerCN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeIssuerCN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeIssuerStrSimple(
			ref System.IntPtr psLastCertReceiverKeyExchangeIssuerStrSimple
			);
		/// <summary>
		/// Copies the result when a pointer came back.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeIssuerStrSimple(
			ref string rsLastCertReceiverKeyExchangeIssuerStrSimple
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeIssuerStrSimple(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeIssuerStrSimple = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeIssuerStrOID(
			ref System.IntPtr psLastCertReceiverKeyExchangeIssuerStrOID
			);
		/// <summary>
		/// Copies the result into rsLastCertReceiverKeyExchangeIssuerStrOID.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeIssuerStrOID(
			ref string rsLastCertReceiverKeyExchangeIssuerStrOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeIssuerStrOID(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeIssuerStrOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertReceiverKeyExchangeIssuerStrX500(
			ref System.IntPtr psLastCertReceiverKeyExchangeIssuerStrX500
			);
		/// <summary>
		/// Last of the receiver getters. It uses the same copy-then-free order.
		/// </summary>
		public static uint GetLastCertReceiverKeyExchangeIssuerStrX500(
			ref string rsLastCertReceiverKeyExchangeIssuerStrX500
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertReceiverKeyExchangeIssuerStrX500(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertReceiverKeyExchangeIssuerStrX500 = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignaturePem(
			ref System.IntPtr psLastCertTimeStampSignaturePem
			);
		/// <summary>
		/// Copies the text into rsLastCertTimeStampSignaturePem when a pointer came back.
		/// </summary>
		public static uint GetLastCertTimeStampSignaturePem(
			ref string rsLastCertTimeStampSignaturePem
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignaturePem(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignaturePem = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureSN(
			ref System.IntPtr psLastCertTimeStampSignatureSN
			);
		/// <summary>
		/// Copies the result into rsLastCertTimeStampSignatureSN.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureSN(
			ref string rsLastCertTimeStampSignatureSN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureSN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureSN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureNotBefore(
			ref System.IntPtr psLastCertTimeStampSignatureNotBefore
			);
		/// <summary>
		/// Returns the text unparsed.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureNotBefore(
			ref string rsLastCertTimeStampSignatureNotBefore
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureNotBefore(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureNotBefore = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureNotAfter(
			ref System.IntPtr psLastCertTimeStampSignatureNotAfter
			);
		/// <summary>
		/// Returns the text unparsed.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureNotAfter(
			ref string rsLastCertTimeStampSignatureNotAfter
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureNotAfter(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureNotAfter = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureStr(
			ref System.IntPtr psLastCertTimeStampSignatureStr
			);
		/// <summary>
		/// Copies and frees the result.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureStr(
			ref string rsLastCertTimeStampSignatureStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureSubjectCN(
			ref System.IntPtr psLastCertTimeStampSignatureSubjectCN
			);
		/// <summary>
		/// Copies the result into rsLastCertTimeStampSignatureSubjectCN.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureSubjectCN(
			ref string rsLastCertTimeStampSignatureSubjectCN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureSubjectCN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureSubjectCN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureSubjectE(
			ref System.IntPtr psLastCertTimeStampSignatureSubjectE
			);
		/// <summary>
		/// Copies the result into rsLastCertTimeStampSignatureSubjectE.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureSubjectE(
			ref string rsLastCertTimeStampSignatureSubjectE
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureSubjectE(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureSubjectE = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureSubjectStrSimple(
			ref System.IntPtr psLastCertTimeStampSignatureSubjectStrSimple
			);
		/// <summary>
		/// Copies the result when a pointer came back.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureSubjectStrSimple(
			ref string rsLastCertTimeStampSignatureSubjectStrSimple
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureSubjectStrSimple(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureSubjectStrSimple = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureSubjectStrOID(
			ref System.IntPtr psLastCertTimeStampSignatureSubjectStrOID
			);
		/// <summary>
		/// Copies the result into rsLastCertTimeStampSignatureSubjectStrOID.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureSubjectStrOID(
			ref string rsLastCertTimeStampSignatureSubjectStrOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureSubjectStrOID(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureSubjectStrOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureSubjectStrX500(
			ref System.IntPtr psLastCertTimeStampSignatureSubjectStrX500
			);
		/// <summary>
		/// Copies the result into rsLastCertTimeStampSignatureSubjectStrX500.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureSubjectStrX500(
			ref string rsLastCertTimeStampSignatureSubjectStrX500
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureSubjectStrX500(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureSubjectStrX500 = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureIssuerCN(
			ref System.IntPtr psLastCertTimeStampSignatureIssuerCN
			);
		/// <summary>
		/// Copies the result into rsLastCertTimeStampSignatureIssuerCN.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureIssuerCN(
			ref string rsLastCertTimeStampSignatureIssuerCN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureIssuerCN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureIssuerCN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureIssuerStrSimple(
			ref System.IntPtr psLastCertTimeStampSignatureIssuerStrSimple
			);
		/// <summary>
		/// Copies the result when a pointer came back.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureIssuerStrSimple(
			ref string rsLastCertTimeStampSignatureIssuerStrSimple
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureIssuerStrSimple(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureIssuerStrSimple = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureIssuerStrOID(
			ref System.IntPtr psLastCertTimeStampSignatureIssuerStrOID
			);
		/// <summary>
		/// Copies the result into rsLastCertTimeStampSignatureIssuerStrOID.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureIssuerStrOID(
			ref string rsLastCertTimeStampSignatureIssuerStrOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureIssuerStrOID(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureIssuerStrOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastCertTimeStampSignatureIssuerStrX500(
			ref System.IntPtr psLastCertTimeStampSignatureIssuerStrX500
			);
		/// <summary>
		/// Last of the time-stamp certificate getters. It uses the same sequence.
		/// </summary>
		public static uint GetLastCertTimeStampSignatureIssuerStrX500(
			ref string rsLastCertTimeStampSignatureIssuerStrX500
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastCertTimeStampSignatureIssuerStrX500(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastCertTimeStampSignatureIssuerStrX500 = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampTimeGeneralized(
			ref System.IntPtr psLastTimeStampTimeGeneralized
			);
		/// <summary>
		/// Returns the time as text with no parsing. The three time getters that follow differ only
		/// in which export they call.
		/// </summary>
		public static uint GetLastTimeStampTimeGeneralized(
			ref string rsLastTimeStampTimeGeneralized
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastTimeStampTimeGeneralized(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastTimeStampTimeGeneralized = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampTimeUTC(
			ref System.IntPtr psLastTimeStampTimeUTC
			);
		/// <summary>
		/// Returns the text unparsed. No conversion to DateTime is done on the managed side.
		/// </summary>
		public static uint GetLastTimeStampTimeUTC(
			ref string rsLastTimeStampTimeUTC
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastTimeStampTimeUTC(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastTimeStampTimeUTC = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampTimeLocal(
			ref System.IntPtr psLastTimeStampTimeLocal
			);
		/// <summary>
		/// Returns the text unparsed.
		/// </summary>
		public static uint GetLastTimeStampTimeLocal(
			ref string rsLastTimeStampTimeLocal
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastTimeStampTimeLocal(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastTimeStampTimeLocal = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampPolicy(
			ref System.IntPtr psLastTimeStampPolicy
			);
		/// <summary>
		/// Copies the result into rsLastTimeStampPolicy when a pointer came back.
		/// </summary>
		public static uint GetLastTimeStampPolicy(
			ref string rsLastTimeStampPolicy
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastTimeStampPolicy(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastTimeStampPolicy = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// The value comes back through a 16-bit signed slot, so only values from -32768 to 32767
		/// can be reported. This declaration has no string overload.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampVersion(
			ref short rnLastTimeStampVersion
			);

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampHashAlgorithmOID(
			ref System.IntPtr psLastTimeStampHashAlgorithmOID
			);
		/// <summary>
		/// Copies the result into rsLastTimeStampHashAlgorithmOID.
		/// </summary>
		public static uint GetLastTimeStampHashAlgorithmOID(
			ref string rsLastTimeStampHashAlgorithmOID
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastTimeStampHashAlgorithmOID(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastTimeStampHashAlgorithmOID = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampHashAlgorithmStr(
			ref System.IntPtr psLastTimeStampHashAlgorithmStr
			);
		/// <summary>
		/// Copies the result into rsLastTimeStampHashAlgorithmStr.
		/// </summary>
		public static uint GetLastTimeStampHashAlgorithmStr(
			ref string rsLastTimeStampHashAlgorithmStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastTimeStampHashAlgorithmStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastTimeStampHashAlgorithmStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampHashedMessage(
			ref System.IntPtr psLastTimeStampHashedMessage
			);
		/// <summary>
		/// Copies the result into rsLastTimeStampHashedMessage. The length comes from the BSTR
		/// prefix, so embedded nulls are kept.
		/// </summary>
		public static uint GetLastTimeStampHashedMessage(
			ref string rsLastTimeStampHashedMessage
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastTimeStampHashedMessage(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastTimeStampHashedMessage = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampSN(
			ref System.IntPtr psLastTimeStampSN
			);
		/// <summary>
		/// Copies the result into rsLastTimeStampSN.
		/// </summary>
		public static uint GetLastTimeStampSN(
			ref string rsLastTimeStampSN
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastTimeStampSN(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastTimeStampSN = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetLastTimeStampNonce(
			ref System.IntPtr psLastTimeStampNonce
			);
		/// <summary>
		/// Copies the result into rsLastTimeStampNonce when a pointer came back.
		/// </summary>
		public static uint GetLastTimeStampNonce(
			ref string rsLastTimeStampNonce
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetLastTimeStampNonce(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsLastTimeStampNonce = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCertStorePem(
			ref System.IntPtr psCertStorePem
			);
		/// <summary>
		/// Copies the text into rsCertStorePem. The copy is as long as the BSTR prefix states,
		/// however many lines it holds.
		/// </summary>
		public static uint GetCertStorePem(
			ref string rsCertStorePem
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetCertStorePem(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsCertStorePem = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// A single input string, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCertStorePem(
			string sCertStorePem
			);

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCryptographicServiceProvider(
			ref System.IntPtr psCryptographicServiceProvider
			);
		/// <summary>
		/// Copies the name into rsCryptographicServiceProvider when a pointer came back.
		/// </summary>
		public static uint GetCryptographicServiceProvider(
			ref string rsCryptographicServiceProvider
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetCryptographicServiceProvider(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsCryptographicServiceProvider = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// A single input string, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCryptographicServiceProvider(
			string sCryptographicServiceProvider
			);

		/// <summary>
		/// rlCfgSign is a C# long, which is 64 bits on every platform, so the export writes an
		/// 8-byte value through the caller's variable's address.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgSign(
			ref long rlCfgSign
			);

		/// <summary>
		/// lCfgSign crosses by value as an 8-byte integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgSign(
			long lCfgSign
			);

		/// <summary>
		/// The value comes back in a 2-byte signed slot, from -32768 to 32767.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgContentEncryptionAlgorithmNumber(
			ref short rnCfgContentEncryptionAlgorithmNumber
			);

		/// <summary>
		/// Sent by value as a 16-bit signed integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgContentEncryptionAlgorithmNumber(
			short nCfgContentEncryptionAlgorithmNumber
			);

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgContentEncryptionAlgorithmStr(
			ref System.IntPtr psCfgContentEncryptionAlgorithmStr
			);
		/// <summary>
		/// Copies the result into rsCfgContentEncryptionAlgorithmStr.
		/// </summary>
		public static uint GetCfgContentEncryptionAlgorithmStr(
			ref string rsCfgContentEncryptionAlgorithmStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetCfgContentEncryptionAlgorithmStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsCfgContentEncryptionAlgorithmStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// A single input string, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgContentEncryptionAlgorithmStr(
			string sCfgContentEncryptionAlgorithmStr
			);

		/// <summary>
		/// The value comes back in a 2-byte signed slot. No range check is done on the managed
		/// side.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgRc2KeyBitLen(
			ref short rnCfgRc2KeyBitLen
			);

		/// <summary>
		/// Sent by value as a 16-bit signed integer. A bit length such as 128 fits easily within
		/// the short range.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgRc2KeyBitLen(
			short nCfgRc2KeyBitLen
			);

		/// <summary>
		/// Written into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgTimeStamp(
			ref long rlCfgTimeStamp
			);

		/// <summary>
		/// Sent by value as an 8-byte integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgTimeStamp(
			long lCfgTimeStamp
			);

		/// <summary>
		/// Written into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgVerify(
			ref long rlCfgVerify
			);

		/// <summary>
		/// Sent by value as an 8-byte integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgVerify(
			long lCfgVerify
			);

		/// <summary>
		/// Written into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgCertSenderSignatureNumber(
			ref long rlCfgCertSenderSignatureNumber
			);

		/// <summary>
		/// Sent by value as an 8-byte integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgCertSenderSignatureNumber(
			long lCfgCertSenderSignatureNumber
			);

		/// <summary>
		/// Written into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgCertSenderSignatureIdx(
			ref long rlCfgCertSenderSignatureIdx
			);

		/// <summary>
		/// Sent by value as an 8-byte integer. No range check is done on the managed side.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgCertSenderSignatureIdx(
			long lCfgCertSenderSignatureIdx
			);

		/// <summary>
		/// Written into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgCertReceiverKeyExchangeNumber(
			ref long rlCfgCertReceiverKeyExchangeNumber
			);

		/// <summary>
		/// Sent by value as an 8-byte integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgCertReceiverKeyExchangeNumber(
			long lCfgCertReceiverKeyExchangeNumber
			);

		/// <summary>
		/// Written into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgCertReceiverKeyExchangeIdx(
			ref long rlCfgCertReceiverKeyExchangeIdx
			);

		/// <summary>
		/// Sent by value as an 8-byte integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgCertReceiverKeyExchangeIdx(
			long lCfgCertReceiverKeyExchangeIdx
			);

		/// <summary>
		/// Written into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgVerifyTimeStamp(
			ref long rlCfgVerifyTimeStamp
			);

		/// <summary>
		/// Sent by value as an 8-byte integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgVerifyTimeStamp(
			long lCfgVerifyTimeStamp
			);

		/// <summary>
		/// The value comes back in a 2-byte signed slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgLanguageNumber(
			ref short rnCfgLanguageNumber
			);

		/// <summary>
		/// Sent by value as a 16-bit signed integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgLanguageNumber(
			short nCfgLanguageNumber
			);

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgLanguageStr(
			ref System.IntPtr psCfgLanguageStr
			);
		/// <summary>
		/// Copies the result into rsCfgLanguageStr when a pointer came back.
		/// </summary>
		public static uint GetCfgLanguageStr(
			ref string rsCfgLanguageStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetCfgLanguageStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsCfgLanguageStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// A single input string, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgLanguageStr(
			string sCfgLanguageStr
			);

		/// <summary>
		/// The value comes back in a 2-byte signed slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgFileHeader(
			ref short rnCfgFileHeader
			);

		/// <summary>
		/// Sent by value as a 16-bit signed integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgFileHeader(
			short nCfgFileHeader
			);

		/// <summary>
		/// The value comes back in a 2-byte signed slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgFileSeparator(
			ref short rnCfgFileSeparator
			);

		/// <summary>
		/// Sent by value as a 16-bit signed integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgFileSeparator(
			short nCfgFileSeparator
			);

		/// <summary>
		/// The value comes back in a 2-byte signed slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgToFile(
			ref short rnCfgToFile
			);

		/// <summary>
		/// Sent by value as a 16-bit signed integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgToFile(
			short nCfgToFile
			);

		/// <summary>
		/// Written into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgWarningDlg(
			ref long rlCfgWarningDlg
			);

		/// <summary>
		/// Sent by value as an 8-byte integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgWarningDlg(
			long lCfgWarningDlg
			);

		/// <summary>
		/// Written into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgShowCert(
			ref long rlCfgShowCert
			);

		/// <summary>
		/// Sent by value as an 8-byte integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgShowCert(
			long lCfgShowCert
			);

		/// <summary>
		/// The value comes back in a 2-byte signed slot, so a code page number above 32767 could
		/// not be represented here.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgCodePageNumber(
			ref short rnCfgCodePageNumber
			);

		/// <summary>
		/// Sent by value as a 16-bit signed integer.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgCodePageNumber(
			short nCfgCodePageNumber
			);

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgCodePageStr(
			ref System.IntPtr psCfgCodePageStr
			);
		/// <summary>
		/// Copies the result into rsCfgCodePageStr.
		/// </summary>
		public static uint GetCfgCodePageStr(
			ref string rsCfgCodePageStr
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetCfgCodePageStr(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsCfgCodePageStr = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// A single input string, returning the status only.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint SetCfgCodePageStr(
			string sCfgCodePageStr
			);

		/// <summary>
		/// Has no inputs, only an output slot. There is no matching setter among these
		/// declarations.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgTsaServer(
			ref System.IntPtr psCfgTsaServer
			);
		/// <summary>
		/// Copies the result into rsCfgTsaServer when a pointer came back.
		/// </summary>
		public static uint GetCfgTsaServer(
			ref string rsCfgTsaServer
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetCfgTsaServer(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsCfgTsaServer = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Has no inputs, only an output slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetCfgTsaPolicy(
			ref System.IntPtr psCfgTsaPolicy
			);
		/// <summary>
		/// Copies the result into rsCfgTsaPolicy using the same sequence.
		/// </summary>
		public static uint GetCfgTsaPolicy(
			ref string rsCfgTsaPolicy
			)
		{
			System.IntPtr psMessage = System.IntPtr.Zero;
			uint uiResult;

			uiResult = GetCfgTsaPolicy(ref psMessage);

			if(psMessage != System.IntPtr.Zero)
			{
				rsCfgTsaPolicy = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(psMessage);
				System.Runtime.InteropServices.Marshal.FreeBSTR(psMessage);
			}

			return uiResult;
		}

		/// <summary>
		/// Unlike the 16-bit code page getters above, this one writes into an 8-byte long slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSystemAnsiCodePageId(
			ref long rlSystemAnsiCodePageId
			);

		/// <summary>
		/// Written into an 8-byte long slot, like the ANSI counterpart.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetSystemOemCodePageId(
			ref long rlSystemOemCodePageId
			);

		/// <summary>
		/// The value comes back in a 2-byte signed slot.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetVersionMajor(
			ref short rnVersionMajor
			);

		/// <summary>
		/// The value comes back in a 2-byte signed slot. Together with the major getter, it takes
		/// two separate calls to read a full version.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport(scSignerComponentReference,
			CharSet = System.Runtime.InteropServices.CharSet.Unicode) ]
		public static extern uint GetVersionMinor(
			ref short rnVersionMinor
			);
	}
}
