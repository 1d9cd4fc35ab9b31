/*
 * Supports native containers, strings and rule metadata with small static helpers. Vector element
 * access adds an index times the element width to the buffer pointer stored at the start of the
 * container, and the Deallocate helpers free buffers sized by the same widths. Tree and map
 * iterators compare and read through the node pointer held in their first eight bytes. Text
 * helpers turn native strings into managed strings, UTF-8 or ANSI byte buffers, and display labels
 * for rule enums. The only shared state is the pair of display units that SetDisplayUnits writes
 * to the static fields wr and wq.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Copies the eight-byte pointer stored at value into the slot at _Ptr by placement
	/// construction; the allocator argument is not read, so the slot's storage must already exist.
	/// </summary>
	internal static unsafe void ConstructExpressionPointer(std.gs* allocator, DFXExpression** _Ptr, DFXExpression** value)
	{
		*(long*)@new(8uL, bio(_Ptr)) = *(long*)blx(value);
	}

	internal static unsafe DFXConstraintInfo** PassThroughConstraintPointer(DFXConstraintInfo** _Arg)
	{
		DFXConstraintInfo** result = _Arg;
		return result;
	}

	/// <summary>
	/// Same pattern as ConstructExpressionPointer, for constraint pointer slots: the source pointer
	/// passes through PassThroughConstraintPointer unchanged, and its eight bytes are written into
	/// the slot.
	/// </summary>
	internal static unsafe void ConstructConstraintPointer(std.gt* allocator, DFXConstraintInfo** _Ptr, DFXConstraintInfo** value)
	{
		*(long*)@new(8uL, bip(_Ptr)) = *(long*)PassThroughConstraintPointer(value);
	}

	/// <summary>
	/// Converts an element count into a byte count for four-byte elements, such as operator enums.
	/// </summary>
	internal static ulong ScaleCountBy4(ulong _Count)
	{
		ulong result;
		// 4611686018427387903 is 2^62 - 1, the largest count whose product with 4 still fits in 64
		// bits; any larger count goes to awm before the multiplication.
		if (_Count > 4611686018427387903uL)
		{
			awm();
		}
		result = _Count * 4uL;
		return result;
	}

	internal static unsafe std.ia* PassThroughAllocatorPointer(std.ia* _Arg)
	{
		std.ia* result = _Arg;
		return result;
	}

	/// <summary>
	/// Constructs the allocator-plus-buffer pair. The allocator is stateless and only passed
	/// through, so bmk is the only call that initialises self's storage.
	/// </summary>
	internal static unsafe std.ic* ConstructFromSingleArgument(std.ic* self, std._One_then_variadic_args_t tag, std.ia* _Val1)
	{
		PassThroughAllocatorPointer(_Val1);
		bmk((std.ib*)self);
		return self;
	}

	internal static unsafe std.ia* SelectFirstAllocatorPointer(std.ia* self, std.ia* _Al)
	{
		std.ia* result = self;
		return result;
	}

	/// <summary>
	/// Returns where a string's characters live. When bna reports true, the first eight bytes of
	/// self hold a heap pointer, which is returned. Otherwise the characters sit inline at self's
	/// own address.
	/// </summary>
	internal static unsafe sbyte* GetLocalOrHeapBuffer(std.ib* self)
	{
		sbyte* result = (sbyte*)self;
		if (bna(self))
		{
			result = PassThroughBytePointer((sbyte*)(*(long*)self));
		}
		return result;
	}

	/// <summary>
	/// Writes eight zero bytes into the buffer union, clearing either its inline characters or the
	/// pointer it held.
	/// </summary>
	internal static unsafe std.ib._Bxty* ZeroBufferPointer(std.ib._Bxty* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// The allocator sets no limit of its own, so the largest size is always the full ulong range.
	/// </summary>
	internal static unsafe ulong GetMaxAllocationSize(std.ia* allocator)
	{
		ulong result = ulong.MaxValue;
		return result;
	}

	internal static unsafe std.ia* CastToAllocatorPointer(std.ic* self)
	{
		std.ia* result = (std.ia*)self;
		return result;
	}

	internal static unsafe std.ia* CastStringToAllocatorPointer(std.hy* self)
	{
		std.ia* result = CastToAllocatorPointer((std.ic*)self);
		return result;
	}

	internal static ulong PassThroughCount(ulong _Count)
	{
		ulong result;
		result = _Count;
		return result;
	}

	/// <summary>
	/// The allocator argument is ignored. The byte count goes unchanged to awc, whose returned
	/// block is the result.
	/// </summary>
	internal static unsafe sbyte* AllocateBytes(std.ia* allocator, ulong _Count)
	{
		sbyte* result = (sbyte*)awc(PassThroughCount(_Count));
		return result;
	}

	/// <summary>
	/// Copies _Count bytes from _First2 to _First1 and returns the destination, like memcpy. The
	/// two ranges must not overlap.
	/// </summary>
	internal static unsafe sbyte* CopyBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		memcpy((void*)_First1, (void*)_First2, _Count);
		sbyte* result = _First1;
		return result;
	}

	internal static unsafe sbyte* PassThroughBytePointer(sbyte* _Ptr)
	{
		sbyte* result = _Ptr;
		return result;
	}

	internal static unsafe void* ToVoidPointer(sbyte** _It)
	{
		void* result = (void*)_It;
		return result;
	}

	internal static unsafe sbyte** PassThroughPointerSlot(sbyte** _Val)
	{
		sbyte** result = _Val;
		return result;
	}

	internal static unsafe sbyte** PassThroughPointerArgument(sbyte** _Arg)
	{
		sbyte** result = _Arg;
		return result;
	}

	/// <summary>
	/// Placement-constructs a pointer slot: the eight-byte pointer value held at value is written
	/// into the storage at _Obj.
	/// </summary>
	internal static unsafe void CopyPointerIntoSlot(sbyte** _Obj, sbyte** value)
	{
		*(long*)@new(8uL, ToVoidPointer(PassThroughPointerSlot(_Obj))) = *(long*)PassThroughPointerArgument(value);
	}

	/// <summary>
	/// Buffer release has nothing to free at this level; ReleaseAllocatorBuffer and
	/// ReleaseBufferBase just forward down to this empty body.
	/// </summary>
	internal static unsafe void NoOpBufferRelease(std.ib._Bxty* self)
	{
	}

	internal static unsafe void ReleaseBufferBase(std.ib* self)
	{
		NoOpBufferRelease((std.ib._Bxty*)self);
	}

	internal static unsafe void ReleaseAllocatorBuffer(std.ic* self)
	{
		ReleaseBufferBase((std.ib*)self);
	}

	internal static unsafe std.ia* CastToAllocatorBase(std.ic* self)
	{
		std.ia* result = (std.ia*)self;
		return result;
	}

	internal static unsafe std.ia* CastStringToAllocatorBase(std.hy* self)
	{
		std.ia* result = CastToAllocatorBase((std.ic*)self);
		return result;
	}

	/// <summary>
	/// Mirrors char_traits::not_eof. A value other than the invalid marker (65535) comes back
	/// unchanged. The marker itself maps to 0, because the marker is not 0; the branch that returns
	/// 1 is taken only when the marker is 0.
	/// </summary>
	internal static unsafe ushort NormalizeMetaCharacter(ushort* _Meta)
	{
		ushort result;
		if (*_Meta != GetInvalidCharValue())
		{
			result = *_Meta;
		}
		else if (GetInvalidCharValue() == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U2)]
	internal static unsafe char ReadCharacter(ushort* _Meta)
	{
		char result = (char)(*_Meta);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreCharactersEqual(ushort* _Left, ushort* _Right)
	{
		bool result = *_Left == *_Right;
		return result;
	}

	internal static unsafe ushort ReadUnsignedChar(char* _Ch)
	{
		ushort result = *(ushort*)_Ch;
		return result;
	}

	/// <summary>
	/// 65535, the all-ones 16-bit value, is the end-of-stream marker for 16-bit characters that
	/// NormalizeMetaCharacter checks against.
	/// </summary>
	internal static ushort GetInvalidCharValue()
	{
		ushort result = 65535;
		return result;
	}

	/// <summary>
	/// True only when cfq reports a zero comparison result, meaning both strings have the same
	/// characters.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStringEqualToPointer(ATL.ao* str1, char* psz2)
	{
		bool result = cfq(str1, psz2) == 0;
		return result;
	}

	internal static unsafe std.gu* PassThroughVectorPointer(std.gu* self)
	{
		return self;
	}

	/// <summary>
	/// Builds an empty operator vector. The allocator part is stateless, so bnn does all the work
	/// of setting the container's pointers.
	/// </summary>
	internal static unsafe std.gx* ConstructEmptyVector(std.gx* self, std._Zero_then_variadic_args_t tag)
	{
		PassThroughVectorPointer((std.gu*)self);
		bnn((NativeRecord24A*)self);
		return self;
	}

	/// <summary>
	/// Operators are plain four-byte enums, so destroying a range of them does nothing; only the
	/// buffer free in DeallocateOperatorBuffer matters.
	/// </summary>
	internal static unsafe void DestroyOperatorRange(DfmOperator_e* _First, DfmOperator_e* _Last, std.gu* _Al)
	{
	}

	internal static unsafe void DestroyOperatorSpan(NativeRecord24R* self, DfmOperator_e* _First, DfmOperator_e* _Last)
	{
		DestroyOperatorRange(_First, _Last, CastOperatorListToBase(self));
	}

	/// <summary>
	/// Frees the operator buffer using its byte size: for example, 10 operators times 4 bytes gives
	/// 40 bytes passed to axx. _Count must be the capacity that was allocated.
	/// </summary>
	internal static unsafe void DeallocateOperatorBuffer(std.gu* self, DfmOperator_e* _Ptr, ulong _Count)
	{
		axx((void*)_Ptr, _Count * 4uL);
	}

	internal static unsafe std.gu* CastToVectorBase(std.gx* self)
	{
		std.gu* result = (std.gu*)self;
		return result;
	}

	internal static unsafe std.gu* CastOperatorListToBase(NativeRecord24R* self)
	{
		std.gu* result = CastToVectorBase((std.gx*)self);
		return result;
	}

	internal static unsafe void ReleaseOperatorList(NativeRecord24R* self)
	{
		bnt(self);
	}

	internal static unsafe std.gt* PassThroughConstraintAllocator(std.gt* self)
	{
		return self;
	}

	/// <summary>
	/// Builds an empty constraint-pointer vector. The allocator part is stateless, so boa
	/// initialises the container's storage.
	/// </summary>
	internal static unsafe std.gw* ConstructEmptyConstraintList(std.gw* self, std._Zero_then_variadic_args_t tag)
	{
		PassThroughConstraintAllocator((std.gt*)self);
		boa((std.ht*)self);
		return self;
	}

	/// <summary>
	/// The elements are raw pointers, so destroying them does nothing; the objects they point to
	/// are not freed here.
	/// </summary>
	internal static unsafe void DestroyConstraintRange(DFXConstraintInfo** _First, DFXConstraintInfo** _Last, std.gt* _Al)
	{
	}

	internal static unsafe void DestroyConstraintSpan(NativeRecord24H* self, DFXConstraintInfo** _First, DFXConstraintInfo** _Last)
	{
		DestroyConstraintRange(_First, _Last, CastConstraintListToBase(self));
	}

	/// <summary>
	/// Frees constraint-pointer storage at eight bytes per element, so a capacity of 3 frees 24
	/// bytes.
	/// </summary>
	internal static unsafe void DeallocateConstraintBuffer(std.gt* self, DFXConstraintInfo** _Ptr, ulong _Count)
	{
		axx((void*)_Ptr, _Count * 8uL);
	}

	internal static unsafe std.gt* CastToConstraintListBase(std.gw* self)
	{
		std.gt* result = (std.gt*)self;
		return result;
	}

	internal static unsafe std.gt* CastConstraintListToBase(NativeRecord24H* self)
	{
		std.gt* result = CastToConstraintListBase((std.gw*)self);
		return result;
	}

	internal static unsafe void ReleaseConstraintList(NativeRecord24H* self)
	{
		bog(self);
	}

	internal static unsafe std.gs* PassThroughExpressionAllocator(std.gs* self)
	{
		return self;
	}

	/// <summary>
	/// Builds an empty expression-pointer vector in the same way as ConstructEmptyConstraintList,
	/// using boj for the storage.
	/// </summary>
	internal static unsafe std.gv* ConstructEmptyExpressionList(std.gv* self, std._Zero_then_variadic_args_t tag)
	{
		PassThroughExpressionAllocator((std.gs*)self);
		boj((std.hu*)self);
		return self;
	}

	/// <summary>
	/// Expression pointers are not owned by the range being destroyed, so nothing is released per
	/// element.
	/// </summary>
	internal static unsafe void DestroyExpressionRange(DFXExpression** _First, DFXExpression** _Last, std.gs* _Al)
	{
	}

	internal static unsafe void DestroyExpressionSpan(NativeRecord24I* self, DFXExpression** _First, DFXExpression** _Last)
	{
		DestroyExpressionRange(_First, _Last, CastExpressionListToBase(self));
	}

	/// <summary>
	/// Frees expression-pointer storage at eight bytes per element; the count must match the
	/// allocated capacity.
	/// </summary>
	internal static unsafe void DeallocateExpressionBuffer(std.gs* self, DFXExpression** _Ptr, ulong _Count)
	{
		axx((void*)_Ptr, _Count * 8uL);
	}

	internal static unsafe std.gs* CastToExpressionListBase(std.gv* self)
	{
		std.gs* result = (std.gs*)self;
		return result;
	}

	internal static unsafe std.gs* CastExpressionListToBase(NativeRecord24I* self)
	{
		std.gs* result = CastToExpressionListBase((std.gv*)self);
		return result;
	}

	internal static unsafe void ReleaseExpressionList(NativeRecord24I* self)
	{
		bop(self);
	}

	internal static unsafe std.ap* CopyStringFromChars(std.ap* self, char* _Ptr)
	{
		std.ap* result = ajj(self, _Ptr);
		return result;
	}

	/// <summary>
	/// Builds a new managed list, one entry per native string. agy gives the count and agx the
	/// element at each index, and avi exposes its characters. An empty native vector gives an empty
	/// list, never null.
	/// </summary>
	internal static unsafe List<string> ToStringList(NativeRecord24S* vStrings)
	{
		List<string> result = null;
		result = new List<string>();
		// The int index is widened to ulong for the comparison with the native size.
		for (int i = 0; (ulong)(long)i < agy(vStrings); i++)
		{
			result.Add(new string(avi(agx(vStrings, (ulong)i))));
		}
		return result;
	}

	internal static unsafe string ToManagedString(std.ap* vStrings)
	{
		string result = null;
		result = new string(avi(vStrings));
		return result;
	}

	internal static unsafe void AddStringToVector(NativeRecord24S* self, std.ap* _Val)
	{
		bou(self, _Val);
	}

	internal static unsafe std.ap* PassThroughStringPointer(std.ap* _Arg)
	{
		std.ap* result = _Arg;
		return result;
	}

	/// <summary>
	/// Constructs a 32-byte string object in place at _Ptr, copying from value through aiu; the
	/// allocator is not used.
	/// </summary>
	internal static unsafe void ConstructStringAt(std.dj* allocator, std.ap* _Ptr, std.ap* value)
	{
		aiu((std.ap*)@new(32uL, ano(_Ptr)), PassThroughStringPointer(value));
	}

	/// <summary>
	/// Any group-instance type not listed falls back to "No".
	/// </summary>
	internal static string GetGroupInstanceTypeLabel(DFXGroupInstanceType iGroupInstanceType)
	{
		string result = null;
		result = "No";
		if (iGroupInstanceType == DFXGroupInstanceType.GIT_ConnectedInstance)
		{
			result = "Connected Instances";
		}
		else if (iGroupInstanceType == DFXGroupInstanceType.GIT_AllInstance)
		{
			result = "All Instances";
		}
		else if (iGroupInstanceType == DFXGroupInstanceType.GIT_SameMessageInstance)
		{
			result = "Same Failure Message Instances";
		}
		return result;
	}

	/// <summary>
	/// Distance and module rules get their own labels; every other rule type, including unlisted
	/// values, is labelled "Feature".
	/// </summary>
	internal static string GetRuleTypeLabel(DFXRuleType iRuleType)
	{
		string result = null;
		result = "Feature";
		if (iRuleType == DFXRuleType.RT_DistanceRule)
		{
			result = "Distance";
		}
		else if (iRuleType == DFXRuleType.RT_ModuleRule)
		{
			result = "Module";
		}
		return result;
	}

	/// <summary>
	/// Each known severity maps to its name, and any other value maps to "Unknown".
	/// </summary>
	internal static string GetRuleSeverityLabel(DFMRuleSeverity_e iCriticality)
	{
		string result = null;
		result = "Unknown";
		if (iCriticality == DFMRuleSeverity_e.RS_Critical)
		{
			result = "Critical";
		}
		else if (iCriticality == DFMRuleSeverity_e.RS_High)
		{
			result = "High";
		}
		else if (iCriticality == DFMRuleSeverity_e.RS_Medium)
		{
			result = "Medium";
		}
		else if (iCriticality == DFMRuleSeverity_e.RS_Low)
		{
			result = "Low";
		}
		else if (iCriticality == DFMRuleSeverity_e.RS_Insignificant)
		{
			result = "Insignificant";
		}
		return result;
	}

	/// <summary>
	/// Only the two listed validation types have names; anything else is "Unknown".
	/// </summary>
	internal static string GetValidationTypeLabel(DFXValidationType iRuleValType)
	{
		string result = null;
		result = "Unknown";
		if (iRuleValType == DFXValidationType.VT_NoConstraint)
		{
			result = "NoConstraint";
		}
		else if (iRuleValType == DFXValidationType.VT_ConstraintBased)
		{
			result = "ConstraintBased";
		}
		return result;
	}

	/// <summary>
	/// Maps operator codes to symbols: 8 "&lt;=", 5 "&lt;", 7 "&gt;=", 6 "&gt;", 3 "=", 1 "Range",
	/// 2 "ANY". Any other code, for example 4 or 0, yields "NoCompare".
	/// </summary>
	internal static string GetParamOperatorLabel(int iParamOpe)
	{
		string result = null;
		result = "NoCompare";
		if (iParamOpe == 8)
		{
			result = "<=";
		}
		else if (iParamOpe == 5)
		{
			result = "<";
		}
		else if (iParamOpe == 7)
		{
			result = ">=";
		}
		else if (iParamOpe == 6)
		{
			result = ">";
		}
		else if (iParamOpe == 3)
		{
			result = "=";
		}
		else if (iParamOpe == 1)
		{
			result = "Range";
		}
		else if (iParamOpe == 2)
		{
			result = "ANY";
		}
		return result;
	}

	/// <summary>
	/// Stores the chosen display units in the static fields wr and wq, shared by all code in the
	/// class; the last call wins.
	/// </summary>
	internal static void SetDisplayUnits(DfmLengthUnit_e iLengthUnit, DfmAngleUnit_e iAngleUnit)
	{
		wr = iLengthUnit;
		wq = iAngleUnit;
	}

	/// <summary>
	/// Address of the element at _Pos. The buffer start is read from the first eight bytes of the
	/// vector, then _Pos * 8 is added. There is no bounds check, so _Pos must be below the size.
	/// </summary>
	internal static unsafe DFXParamMethodMappingInfo** GetMethodMappingAt(NativeRecord24M* self, ulong _Pos)
	{
		std.hx* data = (std.hx*)self;
		DFXParamMethodMappingInfo** result = (DFXParamMethodMappingInfo**)(*(long*)data + (long)(_Pos * 8uL));
		return result;
	}

	/// <summary>
	/// Same layout as GetMethodMappingAt: pointer elements eight bytes apart, with the caller
	/// keeping _Pos in range.
	/// </summary>
	internal static unsafe DFXFilterParamInfo** GetFilterParamAt(NativeRecord24K* self, ulong _Pos)
	{
		std.hw* data = (std.hw*)self;
		DFXFilterParamInfo** result = (DFXFilterParamInfo**)(*(long*)data + (long)(_Pos * 8uL));
		return result;
	}

	internal static unsafe DFXInfoParameter** GetInfoParameterAt(NativeRecord24L* self, ulong _Pos)
	{
		std.hv* data = (std.hv*)self;
		DFXInfoParameter** result = (DFXInfoParameter**)(*(long*)data + (long)(_Pos * 8uL));
		return result;
	}

	/// <summary>
	/// Element _Pos of the expression-pointer vector, eight bytes per slot, so index 2 lies 16
	/// bytes past the buffer start.
	/// </summary>
	internal static unsafe DFXExpression** GetExpressionAt(NativeRecord24I* self, ulong _Pos)
	{
		std.hu* data = (std.hu*)self;
		DFXExpression** result = (DFXExpression**)(*(long*)data + (long)(_Pos * 8uL));
		return result;
	}

	internal static unsafe DFXConstraintInfo** GetConstraintInfoAt(NativeRecord24H* self, ulong _Pos)
	{
		std.ht* data = (std.ht*)self;
		DFXConstraintInfo** result = (DFXConstraintInfo**)(*(long*)data + (long)(_Pos * 8uL));
		return result;
	}

	/// <summary>
	/// Operators are four-byte elements, so index 3 lies 12 bytes past the buffer start.
	/// </summary>
	internal static unsafe DfmOperator_e* GetOperatorAt(NativeRecord24R* self, ulong _Pos)
	{
		NativeRecord24A* data = (NativeRecord24A*)self;
		DfmOperator_e* result = (DfmOperator_e*)(*(long*)data + (long)(_Pos * 4uL));
		return result;
	}

	internal static unsafe ATL.IAtlStringMgr* GetStringManager()
	{
		ATL.IAtlStringMgr* result = AfxGetStringManager();
		return result;
	}

	/// <summary>
	/// Placement form of new: the size is ignored and the given address comes back as the object's
	/// location.
	/// </summary>
	internal static unsafe void* PlacementAllocate(ulong size, void* _Where, e.__clr_placement_new_t tag = default)
	{
		void* result = _Where;
		return result;
	}

	/// <summary>
	/// Builds an HRESULT from a Win32 code like the Windows macro. Zero or values with the high bit
	/// set pass through unchanged. Otherwise the low 16 bits are kept, facility 7 (0x70000) is
	/// added, and the failure bit is set. For example, 5 becomes 0x80070005, which is -2147024891
	/// as an int.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint num;
		if ((int)x <= 0)
		{
			num = x;
		}
		else
		{
			num = x & 65535u | 458752u | 2147483648u;
		}
		int result = (int)num;
		return result;
	}

	/// <summary>
	/// -2147024882 is 0x8007000E, the HRESULT for out of memory; that value raises a memory
	/// exception. Any other value, including success codes if passed, raises an OLE exception
	/// carrying hr.
	/// </summary>
	internal static void ThrowOnFailedHResult(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		else
		{
			AfxThrowOleException(hr);
		}
	}

	internal static unsafe ATL.CAtlReleaseManagedClassFactories* PassThroughClassFactories(ATL.CAtlReleaseManagedClassFactories* pool)
	{
		return pool;
	}

	[SpecialName]
	internal static unsafe std.il* AssignFrom(std.il* self, std.il* other)
	{
		return self;
	}

	/// <summary>
	/// The 32-byte raw copy happens before _Right is handed to bqq, so self takes the bytes _Right
	/// held on entry.
	/// </summary>
	internal static unsafe void AssignStringValue(std.hy* self, std.hy* _Right)
	{
		CopyStringStorage(self, _Right);
		bqq(_Right);
	}

	/// <summary>
	/// Copies the whole 32-byte string object bytewise, including its inline buffer or heap pointer
	/// and its size fields.
	/// </summary>
	internal static unsafe void CopyStringStorage(std.hy* self, std.hy* _Right)
	{
		byte* target = (byte*)PassThroughStringBuffer((std.ib*)self);
		byte* source = (byte*)PassThroughStringSource((std.ib*)_Right);
		memcpy((void*)target, (void*)source, 32uL);
	}

	/// <summary>
	/// Byte buffers are freed with their exact byte count, since each element is one byte.
	/// </summary>
	internal static unsafe void DeallocateBytes(std.ia* self, sbyte* _Ptr, ulong _Count)
	{
		axx((void*)_Ptr, _Count);
	}

	internal static unsafe void AssignByte(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal static unsafe std.ia* PassThroughByteAllocator(std.ia* _Arg)
	{
		std.ia* result = _Arg;
		return result;
	}

	internal static unsafe void DestroyPointerSlot(sbyte** _Obj)
	{
	}

	internal static unsafe std.ib* PassThroughStringBuffer(std.ib* _Val)
	{
		std.ib* result = _Val;
		return result;
	}

	internal static unsafe std.ib* PassThroughStringSource(std.ib* _Val)
	{
		std.ib* result = _Val;
		return result;
	}

	/// <summary>
	/// Collapses length units into two groups: 0-2 and 6-8 become unit 8, while 3-5, 9 and 10
	/// become unit 10. Values outside 0-10 keep the initial result of 10.
	/// </summary>
	internal static DfmLengthUnit_e ConvertLengthUnit(DfmLengthUnit_e iInputLengthUnit)
	{
		DfmLengthUnit_e result = (DfmLengthUnit_e)10;
		switch (iInputLengthUnit)
		{
		case (DfmLengthUnit_e)0:
		case (DfmLengthUnit_e)1:
		case (DfmLengthUnit_e)2:
		case (DfmLengthUnit_e)6:
		case (DfmLengthUnit_e)7:
		case (DfmLengthUnit_e)8:
			result = (DfmLengthUnit_e)8;
			break;
		case (DfmLengthUnit_e)3:
		case (DfmLengthUnit_e)4:
		case (DfmLengthUnit_e)5:
		case (DfmLengthUnit_e)9:
		case (DfmLengthUnit_e)10:
			result = (DfmLengthUnit_e)10;
			break;
		}
		return result;
	}

	/// <summary>
	/// Rounds half up to inDecimals places. Half a unit of the last kept digit is added, then the
	/// value is scaled, floored and scaled back. For example, 2.345 at 2 decimals becomes 2.35,
	/// then 235, then 2.35. Binary floating point can make borderline halves land either side.
	/// </summary>
	internal static unsafe double RoundToDecimals(double* iVal, int inDecimals)
	{
		double result = 0d;
		double shifted = *iVal + 5 / RaiseToPower(10d, inDecimals + 1);
		result = floor(shifted * RaiseToPower(10d, inDecimals)) / RaiseToPower(10d, inDecimals);
		return result;
	}

	/// <summary>
	/// Empties the tree by releasing its nodes through ClearTreeContents, which passes the root
	/// list and the tree's count part to bwb.
	/// </summary>
	internal static unsafe void ResetTreeHead(NativeRecord16A* self)
	{
		ClearTreeContents((std.ji*)self);
	}

	/// <summary>
	/// Default-constructs an iterator by clearing its node pointer through the base chain down to
	/// ClearNodeBase.
	/// </summary>
	internal static unsafe std.ix* ClearNodeHeader(std.ix* self)
	{
		ClearIteratorBase((std.iy*)self);
		return self;
	}

	internal static unsafe std.iy* ClearIteratorBase(std.iy* self)
	{
		ClearNodeBase((std.jh*)self);
		return self;
	}

	/// <summary>
	/// True only for parameter types 7, 8, 10, 27, 33 and 34; every other value is rejected.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSupportedParamType(DfmParamType_e iParamType)
	{
		bool result = true;
		switch (iParamType)
		{
		case (DfmParamType_e)7:
		case (DfmParamType_e)8:
		case (DfmParamType_e)10:
		case (DfmParamType_e)27:
		case (DfmParamType_e)33:
		case (DfmParamType_e)34:
			break;
		default:
			result = false;
			break;
		}
		return result;
	}

	/// <summary>
	/// Allocates and fills a UTF-8 (code page 65001) copy of the string. The size allows three
	/// bytes per UTF-16 unit plus a terminator, the worst case for those units. The temporary BSTR
	/// is freed as soon as its length is known. A failed allocation gives null. The caller owns the
	/// returned buffer.
	/// </summary>
	internal static unsafe sbyte* ConvertToUtf8Bytes(ATL.ao* icsSymbol)
	{
		sbyte* buffer;
		sbyte* result;
		int size;
		char* bstr = cjg(icsSymbol);
		// For example, a 4-character string reserves (4 + 1) * 3 = 15 bytes.
		size = ((int)SysStringLen(bstr) + 1) * 3;
		SysFreeString(bstr);
		buffer = (sbyte*)cfs((ulong)size);
		if (buffer == null)
		{
			result = null;
		}
		else
		{
			WideCharToMultiByte(65001u, 0u, chn((ATL.cv*)icsSymbol), -1, buffer, size, null, null);
			result = buffer;
		}
		return result;
	}

	/// <summary>
	/// Destructor entry point: bsf runs the cleanup, and when bit 0 of flags is set the 88-byte
	/// object's memory is also freed. The pointer is returned either way.
	/// </summary>
	internal static unsafe void* DestroyParamInfo(ParamInfo* self, uint flags)
	{
		bsf(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self, 88uL);
		}
		void* result = (void*)self;
		return result;
	}

	/// <summary>
	/// Converts to the system ANSI code page (code page 0). An empty string gives null without
	/// allocating. The size reserves two bytes per character plus two, so 4 characters reserve 10
	/// bytes. A failed allocation gives null, and the caller owns the returned buffer.
	/// </summary>
	internal static unsafe sbyte* ConvertToAnsiBytes(ATL.ao* csString)
	{
		sbyte* buffer;
		sbyte* result;
		if (chy((ATL.cv*)csString))
		{
			result = null;
		}
		else
		{
			int size;
			char* bstr = cjg(csString);
			size = (int)SysStringLen(bstr) * 2 + 2;
			SysFreeString(bstr);
			buffer = (sbyte*)cfs((ulong)size);
			if (buffer == null)
			{
				result = null;
			}
			else
			{
				WideCharToMultiByte(0u, 0u, chn((ATL.cv*)csString), -1, buffer, size, null, null);
				result = buffer;
			}
		}
		return result;
	}

	internal static unsafe void ClearMapContainer(NativeRecord16C* self)
	{
		ClearMapNodes((std.je*)self);
	}

	/// <summary>
	/// For each slot, a non-null parameter is destroyed and freed (flag 1). Then btv is called on
	/// the list itself. The pointers left in the slots are not reset.
	/// </summary>
	internal static unsafe void DestroyParameterList(NativeRecord24O* iParamList)
	{
		int count = (int)ago(iParamList);
		for (int i = 0; i < count; i++)
		{
			DFXParameter* parameter = (DFXParameter*)(*(long*)agn(iParamList, (ulong)i));
			if (parameter != null)
			{
				DestroyParameter(parameter, 1u);
			}
		}
		btv(iParamList);
	}

	/// <summary>
	/// Same destroy-then-optionally-free pattern as DestroyParamInfo, for a 360-byte object.
	/// </summary>
	internal static unsafe void* DestroyParameter(DFXParameter* self, uint flags)
	{
		atu(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self, 360uL);
		}
		void* result = (void*)self;
		return result;
	}

	/// <summary>
	/// Appends to oCharStr every character except digits and except a '.' that has no letter on
	/// either side. A '.' with a letter on at least one side is kept. For example, "a.b1.5" yields
	/// "a.b", and "x.5" yields "x.".
	/// </summary>
	internal static unsafe void ExtractNumericCharacters(ATL.ao* iExpStr, ATL.ao* oCharStr)
	{
		for (int i = 0; i < chi((ATL.cv*)iExpStr); i++)
		{
			if (cjr((ATL.cv*)iExpStr, i) >= '0' && cjr((ATL.cv*)iExpStr, i) <= '9')
			{
				continue;
			}
			if (cjr((ATL.cv*)iExpStr, i) == '.' && IsAsciiLetter((sbyte)cjr((ATL.cv*)iExpStr, i - 1)) && IsAsciiLetter((sbyte)cjr((ATL.cv*)iExpStr, i + 1)))
			{
				ckc((ATL.cv*)oCharStr, cjr((ATL.cv*)iExpStr, i));
			}
			else
			{
				if (cjr((ATL.cv*)iExpStr, i) == '.' && !IsAsciiLetter((sbyte)cjr((ATL.cv*)iExpStr, i - 1)) && !IsAsciiLetter((sbyte)cjr((ATL.cv*)iExpStr, i + 1)))
				{
					continue;
				}
				ckc((ATL.cv*)oCharStr, cjr((ATL.cv*)iExpStr, i));
			}
		}
	}

	/// <summary>
	/// True only for ASCII 'A'-'Z' and 'a'-'z'; bytes with a negative sbyte value are never
	/// letters.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsAsciiLetter(sbyte iChar)
	{
		bool result = (iChar >= 65 && iChar <= 90) || (iChar >= 97 && iChar <= 122);
		return result;
	}

	internal static unsafe std.jb* ResetMapHead(std.jb* self)
	{
		AdvanceIteratorInPlace((std.jd*)self);
		return self;
	}

	/// <summary>
	/// Reads the value of the map's head node through GetMapHeadNode and copies it with
	/// CopyMapIterator.
	/// </summary>
	internal static unsafe NativeRecord64A* GetMapEndNode(std.jb* self)
	{
		NativeRecord64A* result = CopyMapIterator(GetMapHeadNode(self));
		return result;
	}

	/// <summary>
	/// Iterators compare by node pointer alone, so two iterators on the same node are equal
	/// whatever container they came from.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualIterator(std.jd* self, std.jd* _Right)
	{
		bool result = !AreIteratorsEqual(self, _Right);
		return result;
	}

	/// <summary>
	/// Hands the tree's head and its sentinel part to bvu, which releases the nodes.
	/// </summary>
	internal static unsafe void ClearMapNodes(std.je* self)
	{
		std.jl* head = GetTreeHead(self);
		bvu(head, GetTreeSentinel(self));
	}

	internal static unsafe sbyte* GetFirstPointerValue(ATL.jf* self)
	{
		sbyte* result = (sbyte*)(*(long*)self);
		return result;
	}

	/// <summary>
	/// Element _Pos of the char-pointer vector, eight bytes per slot, with no bounds check.
	/// </summary>
	internal static unsafe char** GetCharPointerAt(NativeRecord24T* self, ulong _Pos)
	{
		NativeRecord24C* data = (NativeRecord24C*)self;
		char** result = (char**)(*(long*)data + (long)(_Pos * 8uL));
		return result;
	}

	internal static unsafe void PushCharPointer(NativeRecord24T* self, char** _Val)
	{
		bti(self, _Val);
	}

	internal static unsafe void ClearCharPointerList(NativeRecord24T* self)
	{
		bur(self);
	}

	internal static unsafe NativeRecord16E* GetNodeHead(std.ix* self)
	{
		NativeRecord16E* result = CopyNodeValue(GetNodeValue(self));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualNode(std.iy* self, std.iy* _Right)
	{
		bool result = !AreNodesEqual(self, _Right);
		return result;
	}

	/// <summary>
	/// Sets the iterator's node pointer, held in its first eight bytes, to null.
	/// </summary>
	internal static unsafe std.jh* ClearNodeBase(std.jh* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Positions node on the tree node that bwa finds for the key, and binds it to the tree's root
	/// list.
	/// </summary>
	internal static unsafe std.ix* InsertNodeWithKey(std.ji* self, std.ix* node, double* _Keyval)
	{
		ClearNodeHeader(node, bwa(self, _Keyval), GetTreeRootList(self));
		return node;
	}

	/// <summary>
	/// Positions node on the node whose address is stored at the start of the root list, and binds
	/// it to that list.
	/// </summary>
	internal static unsafe std.ix* ResetTreeNode(std.ji* self, std.ix* node)
	{
		std.jk* list = GetTreeRootList(self);
		ClearNodeHeader(node, (std.jj*)(*(long*)list), list);
		return node;
	}

	internal static unsafe void ClearTreeContents(std.ji* self)
	{
		std.jk* list = GetTreeRootList(self);
		bwb(list, GetTreeCount(self));
	}

	/// <summary>
	/// DFXValue elements are 16 bytes wide, so index 2 lies 32 bytes past the buffer start.
	/// </summary>
	internal static unsafe DFXValue* GetValueAt(NativeRecord24Q* self, ulong _Pos)
	{
		std.ez* data = (std.ez*)self;
		DFXValue* result = (DFXValue*)(*(long*)data + (long)(_Pos * 16uL));
		return result;
	}

	/// <summary>
	/// Element _Pos of the string vector, using eight bytes per string object; GetStringPointerAt
	/// computes the same address.
	/// </summary>
	internal static unsafe ATL.ao* GetStringAt(NativeRecord24E* self, ulong _Pos)
	{
		std.dk* data = (std.dk*)self;
		ATL.ao* result = (ATL.ao*)(*(long*)data + (long)(_Pos * 8uL));
		return result;
	}

	internal static unsafe ATL.ao* GetStringPointerAt(NativeRecord24E* self, ulong _Pos)
	{
		std.dk* data = (std.dk*)self;
		ATL.ao* result = (ATL.ao*)(*(long*)data + (long)(_Pos * 8uL));
		return result;
	}

	internal static unsafe void AddStringValue(NativeRecord24E* self, ATL.ao* _Val)
	{
		btz(self, bwc(_Val));
	}

	internal static unsafe void PushStringValue(NativeRecord24E* self, ATL.ao* _Val)
	{
		bub(self, _Val);
	}

	internal static unsafe std.hy* AppendCharPointer(std.hy* self, sbyte* _Ptr)
	{
		std.hy* result = bvm(self, _Ptr);
		return result;
	}

	/// <summary>
	/// Compares a single character with the whole of str2, whose length and first character are
	/// read through chi and cjr.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSingleCharEqual([MarshalAs(UnmanagedType.U2)] char ch1, ATL.ao* str2)
	{
		bool result = !(chi((ATL.cv*)str2) == 1 && cjr((ATL.cv*)str2, 0) == ch1);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStringNotEqualToPointer(ATL.ao* str1, char* psz2)
	{
		bool result = cfq(str1, psz2) != 0;
		return result;
	}

	/// <summary>
	/// Fills an iterator: InitializeNodeIterator stores the node pointer first, then asv registers
	/// the iterator with the owning list.
	/// </summary>
	internal static unsafe std.ix* ClearNodeHeader(std.ix* self, std.jj* node, std.jk* list)
	{
		ClearIteratorBase((std.iy*)self, node, list);
		return self;
	}

	internal static unsafe std.iy* ClearIteratorBase(std.iy* self, std.jj* node, std.jk* list)
	{
		InitializeNodeIterator((std.jh*)self, node, list);
		return self;
	}

	internal static unsafe NativeRecord16E* CopyNodeValue(NativeRecord16E* _Val)
	{
		NativeRecord16E* result = bwn(_Val);
		return result;
	}

	internal static unsafe NativeRecord64A* CopyMapIterator(NativeRecord64A* _Val)
	{
		NativeRecord64A* result = bwo(_Val);
		return result;
	}

	internal static unsafe NativeRecord64A* GetMapHeadNode(std.jb* self)
	{
		NativeRecord64A* result = GetIteratorValueNode((std.jd*)self);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreIteratorsEqual(std.jd* self, std.jd* _Right)
	{
		bool result = *(long*)self == *(long*)_Right;
		return result;
	}

	internal static unsafe std.jd* AdvanceIteratorInPlace(std.jd* self)
	{
		bvc((std.jr*)self);
		return self;
	}

	internal static unsafe std.jl* GetTreeHead(std.je* self)
	{
		std.jl* result = bwp((std.jl*)self);
		return result;
	}

	internal static unsafe std.jm* GetTreeSentinel(std.je* self)
	{
		std.jm* result = CastToTreeSentinel((std.js*)self);
		return result;
	}

	internal static unsafe std.jo* GetCharListEnd(NativeRecord24T* self)
	{
		std.jo* result = CastToCharListEnd((std.jt*)self);
		return result;
	}

	internal static unsafe void DestroyCharRange(NativeRecord24T* self, char** _First, char** _Last)
	{
	}

	internal static unsafe NativeRecord16E* GetNodeValue(std.ix* self)
	{
		NativeRecord16E* result = GetNodeValueSlot((std.iy*)self);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreNodesEqual(std.iy* self, std.iy* _Right)
	{
		bool result = *(long*)self == *(long*)_Right;
		return result;
	}

	internal static unsafe std.iy* ClearNodeIterator(std.iy* self)
	{
		bvj((std.jh*)self);
		return self;
	}

	/// <summary>
	/// The node pointer goes in the first eight bytes, which is the field that the equality and
	/// value helpers read.
	/// </summary>
	internal static unsafe std.jh* InitializeNodeIterator(std.jh* self, std.jj* _Pnode, std.jk* _Plist)
	{
		*(long*)self = (long)_Pnode;
		asv((std._Iterator_base0*)self, (void*)_Plist);
		return self;
	}

	internal static unsafe std.jk* GetTreeRootList(std.ji* self)
	{
		std.jk* result = bws((std.jk*)self);
		return result;
	}

	internal static unsafe std.jp* GetTreeCount(std.ji* self)
	{
		std.jp* result = CastToTreeCountBase((std.ju*)self);
		return result;
	}

	internal static unsafe void DestroyStringRange(NativeRecord24E* self, ATL.ao* _First, ATL.ao* _Last)
	{
	}

	internal static unsafe std.ia* ReturnAllocatorFromString(std.hy* self, std.ia* allocator)
	{
		CastStringToAllocatorPointer(self);
		std.ia* result = allocator;
		return result;
	}

	/// <summary>
	/// Passes str2's character pointer (from chn) to cfq, the same comparison used by
	/// IsStringEqualToPointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStringEqualToString(ATL.ao* str1, ATL.ao* str2)
	{
		bool result = cfq(str1, chn((ATL.cv*)str2)) != 0;
		return result;
	}

	/// <summary>
	/// A node's stored value begins 32 bytes after the node's address, past its link and header
	/// fields; GetNodeValueSlot uses the same offset.
	/// </summary>
	internal static unsafe NativeRecord64A* GetIteratorValueNode(std.jd* self)
	{
		NativeRecord64A* result = (NativeRecord64A*)(*(long*)self + 32L);
		return result;
	}

	internal static unsafe std.jm* CastToTreeSentinel(std.js* self)
	{
		std.jm* result = (std.jm*)self;
		return result;
	}

	internal static unsafe std.jo* CastToCharListEnd(std.jt* self)
	{
		std.jo* result = (std.jo*)self;
		return result;
	}

	/// <summary>
	/// Forwards the range and the list's end part to bww.
	/// </summary>
	internal static unsafe void RangeAssignCharPointers(NativeRecord24T* self, char** _First, char** _Last)
	{
		bww(_First, _Last, GetCharListEnd(self));
	}

	/// <summary>
	/// Frees char-pointer storage at eight bytes per slot; the count must be the capacity that was
	/// allocated.
	/// </summary>
	internal static unsafe void DeallocateCharPointers(std.jo* self, char** _Ptr, ulong _Count)
	{
		axx((void*)_Ptr, _Count * 8uL);
	}

	internal static unsafe NativeRecord16E* GetNodeValueSlot(std.iy* self)
	{
		NativeRecord16E* result = (NativeRecord16E*)(*(long*)self + 32L);
		return result;
	}

	internal static unsafe std.jp* CastToTreeCountBase(std.ju* self)
	{
		std.jp* result = (std.jp*)self;
		return result;
	}

	/// <summary>
	/// Wraps pow with an integer exponent, so RaiseToPower(10, 3) gives 1000.
	/// </summary>
	internal static double RaiseToPower(double _Left, int _Right)
	{
		double result = pow(_Left, _Right);
		return result;
	}

	internal static unsafe std.jb* InsertIntoMap(std.jb* self, NativeRecord16C* _Cont)
	{
		bxd((std.je*)_Cont, self);
		return self;
	}

	internal static unsafe std.jb* EraseFromMap(std.jb* self, NativeRecord16C* _Cont)
	{
		bxc((std.je*)_Cont, self);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreStringsEqual(std.hy* _Left, std.hy* _Right)
	{
		bool result = bxv(_Left, _Right);
		return result;
	}

	/// <summary>
	/// Frees pBuff only when it differs from the caller's fixed buffer, so stack or inline storage
	/// is never passed to free.
	/// </summary>
	internal static unsafe void FreeIfNotFixedBuffer(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength)
	{
		if (pBuff != pszFixedBuffer)
		{
			free((void*)pBuff);
		}
	}

	internal static unsafe char** PassThroughCharPointer(char** _Ptr)
	{
		char** result = _Ptr;
		return result;
	}

	internal static unsafe void ConstructCharPointerAt(std.jo* allocator, char** _Ptr, char** value)
	{
		*(long*)@new(8uL, awr(_Ptr)) = *(long*)awt(value);
	}

	/// <summary>
	/// Builds an empty char-pointer vector: bxn receives the allocator part, then bxf initialises
	/// the pointers.
	/// </summary>
	internal static unsafe std.jt* ConstructEmptyCharList(std.jt* self, std._Zero_then_variadic_args_t tag)
	{
		bxn((std.jo*)self);
		bxf((NativeRecord24C*)self);
		return self;
	}
}
