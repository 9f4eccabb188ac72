/*
 * Reads the workflows available to the client, and the states of one workflow by its numeric ID,
 * through a COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyviRelAPI
{
	[ComImport]
	[Guid("8BBCC1E5-2F45-4738-84DD-DE82690411FC")]
	public interface IVaultWorkflowOperations
	{
		/// <summary>
		/// CurrentState is optional and may be omitted.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		States GetWorkflowStates([In] int Workflow, [Optional] [In] [MarshalAs(UnmanagedType.Interface)] TypedValue CurrentState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(3)]
		Workflows GetWorkflowsForClient([In] bool UpdateFromServer = false);
	}
}
