/*
 * Provides typed pointer helpers for native vectors whose elements are raw pointers (eight bytes
 * each) or operator values (four bytes each). Each element kind gets the same set of helpers:
 * storage-to-allocator casts, slot address and load helpers, in-place copies of one element, a
 * capacity growth rule, block allocation and release, and range moves that first derive an
 * allocator view from the vector record. Growth, allocation and maximum-count helpers work as a
 * group: a grown capacity never exceeds the per-kind maximum, and that maximum times the element
 * size still fits in 64 bits. The range destroy helpers return without touching their ranges.
 * ReleaseXmlDocument and ConvertOpenModeFlags stand apart from the vector helpers.
 */
using System.Diagnostics.CodeAnalysis;

internal partial class Module1
{

    /// <summary>
    /// Derives the allocator view of an expression-definition vector and passes the [_First, _Last)
    /// range to DestroyExpressionDefRange. That callee returns at once, so neither the slots nor
    /// the objects they point to are changed. Releasing the buffer itself happens through
    /// DeallocateExpressionDefs.
    /// </summary>
    internal unsafe static void ReleaseExpressionDefRange(NativeRecord24J* vector, DFXExpressionDef** _First, DFXExpressionDef** _Last)
    {
        std.ExpressionDefAllocator* allocator = AsExpressionDefAllocator(vector);
        Module1.DestroyExpressionDefRange(_First, _Last, allocator);
        return;
    }

    /// <summary>
    /// Reinterprets the vector record as constraint-definition storage and passes it through
    /// ConvertConstraintDefAllocator, which is a plain cast. The returned allocator pointer
    /// therefore has the same address as the vector.
    /// </summary>
    internal unsafe static std.ConstraintDefAllocator* AsConstraintDefAllocator(NativeRecord24G* vector)
    {
        return Module1.ConvertConstraintDefAllocator((std.ConstraintDefStorage*)vector);
    }

    /// <summary>
    /// Returns at once and leaves every slot in [_First, _Last) and every pointed-to constraint
    /// definition as it was. An empty range or null bounds make no difference.
    /// </summary>
    internal unsafe static void NoOpConstraintDefRange(NativeRecord24G* vector, DFXConstraintDef** _First, DFXConstraintDef** _Last)
    {
        return;
    }

    /// <summary>
    /// Mirrors ReleaseExpressionDefRange for constraint definitions. The allocator comes from
    /// AsConstraintDefAllocator, at the same address as the vector, and DestroyConstraintDefRange
    /// is empty, so the range stays intact.
    /// </summary>
    internal unsafe static void ReleaseConstraintDefRange(NativeRecord24G* vector, DFXConstraintDef** _First, DFXConstraintDef** _Last)
    {
        std.ConstraintDefAllocator* allocator = AsConstraintDefAllocator(vector);
        Module1.DestroyConstraintDefRange(_First, _Last, allocator);
        return;
    }

    /// <summary>
    /// Returns without reading the range, so the expression pointers and their targets stay as they
    /// were.
    /// </summary>
    internal unsafe static void NoOpExpressionRange(NativeRecord24I* vector, DFXExpression** _First, DFXExpression** _Last)
    {
        return;
    }

    /// <summary>
    /// Returns without reading the range; the constraint-info slots are left unchanged.
    /// </summary>
    internal unsafe static void NoOpConstraintInfoRange(NativeRecord24H* vector, DFXConstraintInfo** _First, DFXConstraintInfo** _Last)
    {
        return;
    }

    /// <summary>
    /// Returns without reading the range. Operator values are plain four-byte values, and none of
    /// them is rewritten.
    /// </summary>
    internal unsafe static void NoOpOperatorRange(NativeRecord24R* vector, DfmOperator_e* _First, DfmOperator_e* _Last)
    {
        return;
    }

    /// <summary>
    /// Calls cig on the document first, then frees its 24-byte block only when bit 0 of flags is
    /// set; all other bits are ignored. The same pointer is returned either way. With bit 0 clear
    /// the block is still allocated; with bit 0 set the returned pointer refers to freed memory and
    /// must not be dereferenced.
    /// </summary>
    internal unsafe static void* ReleaseXmlDocument(DfmXMLDocument* document, uint flags)
    {
        Module1.cig(document);
        // Example: flags 0 or 2 skip the delete, while flags 1 or 3 release the 24 bytes at
        // document.
        if ((flags & 1u) != 0u)
        {
            Module1.delete((void*)document, 24uL);
        }
        return (void*)document;
    }

    /// <summary>
    /// Returns _Val unchanged, because PassCharPointer simply hands back its argument.
    /// </summary>
    internal unsafe static char* ForwardCharPointer(char* _Val)
    {
        return Module1.PassCharPointer(_Val);
    }

    /// <summary>
    /// This Convert family only reinterprets the pointer, so the storage view and the allocator
    /// view share one address. Code that casts the vector record to storage and then calls one of
    /// these gets back the vector's own address.
    /// </summary>
    internal unsafe static std.ParamMethodMappingAllocator* ConvertParamMethodAllocator(std.ParamMethodMappingStorage* storage)
    {
        return (std.ParamMethodMappingAllocator*)storage;
    }

    /// <summary>
    /// Plain cast from filter-parameter storage; the address does not change.
    /// </summary>
    internal unsafe static std.FilterParamAllocator* ConvertFilterParamAllocator(std.FilterParamStorage* storage)
    {
        return (std.FilterParamAllocator*)storage;
    }

    /// <summary>
    /// Plain cast from info-parameter storage; the address does not change.
    /// </summary>
    internal unsafe static std.InfoParameterAllocator* ConvertInfoParameterAllocator(std.InfoParameterStorage* storage)
    {
        return (std.InfoParameterAllocator*)storage;
    }

    /// <summary>
    /// Plain cast from validation-parameter storage; the address does not change.
    /// </summary>
    internal unsafe static std.ValidationParamAllocator* ConvertValidationParamAllocator(std.ValidationParamStorage* storage)
    {
        return (std.ValidationParamAllocator*)storage;
    }

    /// <summary>
    /// Plain cast from expression-definition storage; the address does not change.
    /// </summary>
    internal unsafe static std.ExpressionDefAllocator* ConvertExpressionDefAllocator(std.ExpressionDefStorage* storage)
    {
        return (std.ExpressionDefAllocator*)storage;
    }

    /// <summary>
    /// Plain cast used by AsConstraintDefAllocator; the result has the storage's address.
    /// </summary>
    internal unsafe static std.ConstraintDefAllocator* ConvertConstraintDefAllocator(std.ConstraintDefStorage* storage)
    {
        return (std.ConstraintDefAllocator*)storage;
    }

    /// <summary>
    /// Builds the output from four independent bit tests. Input bits 0 and 1 are inverted: a clear
    /// input bit sets output 4 or 2. Input bits 3 and 2 map directly to outputs 8 and 16. Other
    /// input bits are dropped. Examples: _Mode 0 gives 6; 1 gives 2; 3 gives 0; 4 gives 22; 11
    /// gives 8.
    /// </summary>
    internal unsafe static int ConvertOpenModeFlags(int _Mode)
    {
        int flags = 0;
        // Output 4 appears only when input bit 0 is absent.
        if ((_Mode & 1) == 0)
        {
            flags |= 4;
        }
        // Output 2 appears only when input bit 1 is absent, so _Mode 1 still yields 2.
        if ((_Mode & 2) == 0)
        {
            flags |= 2;
        }
        // Input bit 3 carries over unchanged as output value 8.
        if ((_Mode & 8) != 0)
        {
            flags |= 8;
        }
        // Input bit 2 moves up to output value 16, which no other input bit produces.
        if ((_Mode & 4) != 0)
        {
            flags |= 16;
        }
        return flags;
    }

    /// <summary>
    /// Returns _Arg itself. ConstructParamMethodMappingAt reads the element value through this
    /// pointer.
    /// </summary>
    internal unsafe static DFXParamMethodMappingInfo** ParamMethodMappingArgPtr(DFXParamMethodMappingInfo** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal unsafe static DFXParamMethodMappingInfo** ParamMethodMappingPtr(DFXParamMethodMappingInfo** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies the 8-byte pointer stored at value into the slot at _Ptr. The slot address comes from
    /// ParamMethodMappingAddress and goes through PlacementAllocate with a size of 8. Afterwards
    /// the vector slot and the source hold the same pointer, and the pointed-to object is shared,
    /// not duplicated.
    /// </summary>
    internal unsafe static void ConstructParamMethodMappingAt(std.ParamMethodMappingAllocator* allocator, DFXParamMethodMappingInfo** _Ptr, DFXParamMethodMappingInfo** value)
    {
        // The write after this line reads *_StrVal, which is the element held at value, not the
        // address value.
        DFXParamMethodMappingInfo** _StrVal = Module1.ParamMethodMappingArgPtr(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ParamMethodMappingAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    /// <summary>
    /// Returns _Arg unchanged; it is the read side of ConstructFilterParamAt.
    /// </summary>
    internal unsafe static DFXFilterParamInfo** FilterParamArgPtr(DFXFilterParamInfo** _Arg)
    {
        DFXFilterParamInfo** result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal unsafe static DFXFilterParamInfo** FilterParamPtr(DFXFilterParamInfo** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Stores the 8-byte filter-parameter pointer read from value into the slot at _Ptr, by the
    /// same route as ConstructParamMethodMappingAt.
    /// </summary>
    internal unsafe static void ConstructFilterParamAt(std.FilterParamAllocator* allocator, DFXFilterParamInfo** _Ptr, DFXFilterParamInfo** value)
    {
        DFXFilterParamInfo** _StrVal = Module1.FilterParamArgPtr(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.FilterParamAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal unsafe static DFXInfoParameter** InfoParameterArgPtr(DFXInfoParameter** _Arg)
    {
        DFXInfoParameter** result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal unsafe static DFXInfoParameter** InfoParameterPtr(DFXInfoParameter** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Writes the info-parameter pointer held at value into the slot _Ptr as one 64-bit store.
    /// </summary>
    internal unsafe static void ConstructInfoParameterAt(std.InfoParameterAllocator* allocator, DFXInfoParameter** _Ptr, DFXInfoParameter** value)
    {
        DFXInfoParameter** _StrVal = Module1.InfoParameterArgPtr(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.InfoParameterAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal unsafe static DFXValidationParamInfo** ValidationParamArgPtr(DFXValidationParamInfo** _Arg)
    {
        DFXValidationParamInfo** result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal unsafe static DFXValidationParamInfo** ValidationParamPtr(DFXValidationParamInfo** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies one validation-parameter pointer from value into slot _Ptr. Source and slot then
    /// refer to the same object.
    /// </summary>
    internal unsafe static void ConstructValidationParamAt(std.ValidationParamAllocator* allocator, DFXValidationParamInfo** _Ptr, DFXValidationParamInfo** value)
    {
        DFXValidationParamInfo** _StrVal = Module1.ValidationParamArgPtr(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ValidationParamAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal unsafe static DFXExpressionDef** ExpressionDefArgPtr(DFXExpressionDef** _Arg)
    {
        DFXExpressionDef** result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal unsafe static DFXExpressionDef** ExpressionDefPtr(DFXExpressionDef** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Stores the expression-definition pointer found at value into slot _Ptr with an 8-byte write.
    /// </summary>
    internal unsafe static void ConstructExpressionDefAt(std.ExpressionDefAllocator* allocator, DFXExpressionDef** _Ptr, DFXExpressionDef** value)
    {
        DFXExpressionDef** _StrVal = Module1.ExpressionDefArgPtr(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ExpressionDefAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal unsafe static DFXConstraintDef** ConstraintDefArgPtr(DFXConstraintDef** _Arg)
    {
        DFXConstraintDef** result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal unsafe static DFXConstraintDef** ConstraintDefPtr(DFXConstraintDef** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies one constraint-definition pointer from value into the slot at _Ptr.
    /// </summary>
    internal unsafe static void ConstructConstraintDefAt(std.ConstraintDefAllocator* allocator, DFXConstraintDef** _Ptr, DFXConstraintDef** value)
    {
        DFXConstraintDef** _StrVal = Module1.ConstraintDefArgPtr(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ConstraintDefAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal unsafe static DFXExpression** ExpressionArgPtr(DFXExpression** _Arg)
    {
        DFXExpression** result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal unsafe static DFXExpression** ExpressionPtr(DFXExpression** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Places the expression pointer read from value into slot _Ptr. It uses the same 8-byte copy
    /// as the other pointer kinds.
    /// </summary>
    internal unsafe static void ConstructExpressionAt(std.ExpressionAllocator* allocator, DFXExpression** _Ptr, DFXExpression** value)
    {
        DFXExpression** _StrVal = Module1.ExpressionArgPtr(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ExpressionAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal unsafe static DFXConstraintInfo** ConstraintInfoArgPtr(DFXConstraintInfo** _Arg)
    {
        DFXConstraintInfo** result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal unsafe static DFXConstraintInfo** ConstraintInfoPtr(DFXConstraintInfo** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Writes the constraint-info pointer held at value into the slot _Ptr.
    /// </summary>
    internal unsafe static void ConstructConstraintInfoAt(std.ConstraintInfoAllocator* allocator, DFXConstraintInfo** _Ptr, DFXConstraintInfo** value)
    {
        DFXConstraintInfo** _StrVal = Module1.ConstraintInfoArgPtr(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ConstraintInfoAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    /// <summary>
    /// Returns _Arg unchanged; the body is the same as OperatorArgCopy.
    /// </summary>
    internal unsafe static DfmOperator_e* OperatorArg(DfmOperator_e* _Arg)
    {
        DfmOperator_e* result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Arg unchanged. ConstructOperatorAt reads the operator value through this pointer.
    /// </summary>
    internal unsafe static DfmOperator_e* OperatorArgCopy(DfmOperator_e* _Arg)
    {
        DfmOperator_e* result = _Arg;
        return result;
    }

    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    internal unsafe static DfmOperator_e* OperatorPtr(DfmOperator_e* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Unlike the pointer kinds, operator elements are copied as a 4-byte int. The request to
    /// PlacementAllocate and the store both use 4 bytes, matching ScaleCountBy4 in
    /// AllocateOperators.
    /// </summary>
    internal unsafe static void ConstructOperatorAt(std.OperatorAllocator* allocator, DfmOperator_e* _Ptr, DfmOperator_e* value)
    {
        DfmOperator_e* _StrVal = Module1.OperatorArgCopy(value);
        *(int*)Module1.PlacementAllocate(4uL, Module1.OperatorAddress(_Ptr)) = *(int*)_StrVal;
        return;
    }

    /// <summary>
    /// Compares the two pointer values stored at _Left and _Right as unsigned 64-bit numbers. It
    /// returns the location holding the larger value, not the value itself. On a tie _Left is
    /// returned, because only a strictly smaller left value selects _Right.
    /// </summary>
    internal unsafe static char** MaxCharPointer(char** _Left, char** _Right)
    {
        char** result;
        // Example: if *_Left is 0x2000 and *_Right is 0x3000, _Right is chosen. If both are
        // 0x2000, _Left is kept.
        if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
        {
            result = _Right;
        }
        else
        {
            result = _Left;
        }
        return result;
    }

    /// <summary>
    /// Returns _Val unchanged.
    /// </summary>
    internal unsafe static NativeRecord120B* PassThroughAllocatorPtr(NativeRecord120B* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns at once; the parameter-mapping pointers in [_First, _Last) and their targets are not
    /// touched.
    /// </summary>
    internal unsafe static void NoOpParamMethodMappingRange(DFXParamMethodMappingInfo** _First, DFXParamMethodMappingInfo** _Last, std.ParamMethodMappingAllocator* _Al)
    {
        return;
    }

    /// <summary>
    /// Returns at once without reading the filter-parameter range.
    /// </summary>
    internal unsafe static void NoOpFilterParamRange(DFXFilterParamInfo** _First, DFXFilterParamInfo** _Last, std.FilterParamAllocator* _Al)
    {
        return;
    }

    /// <summary>
    /// Returns at once without reading the info-parameter range.
    /// </summary>
    internal unsafe static void NoOpInfoParameterRange(DFXInfoParameter** _First, DFXInfoParameter** _Last, std.InfoParameterAllocator* _Al)
    {
        return;
    }

    /// <summary>
    /// Returns at once without reading the validation-parameter range.
    /// </summary>
    internal unsafe static void NoOpValidationParamRange(DFXValidationParamInfo** _First, DFXValidationParamInfo** _Last, std.ValidationParamAllocator* _Al)
    {
        return;
    }

    /// <summary>
    /// Empty body, so ReleaseExpressionDefRange leaves every expression definition in the range
    /// alive.
    /// </summary>
    internal unsafe static void DestroyExpressionDefRange(DFXExpressionDef** _First, DFXExpressionDef** _Last, std.ExpressionDefAllocator* _Al)
    {
        return;
    }

    /// <summary>
    /// Empty body, so ReleaseConstraintDefRange leaves the constraint definitions in place.
    /// </summary>
    internal unsafe static void DestroyConstraintDefRange(DFXConstraintDef** _First, DFXConstraintDef** _Last, std.ConstraintDefAllocator* _Al)
    {
        return;
    }

    /// <summary>
    /// Returns _Val unchanged; it is the body behind ForwardCharPointer.
    /// </summary>
    internal unsafe static char* PassCharPointer(char* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Picks a new capacity for a vector needing at least _Newsize elements. It grows the old
    /// capacity by half, takes _Newsize when that is larger, and caps at the maximum size. Capacity
    /// and maximum come from the ParamMethodMapping helpers applied to this vector record.
    /// </summary>
    internal unsafe static ulong ComputeStringGrowthCapacity(NativeRecord24M* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = Module1.ParamMethodMappingCapacity(vector);
        ulong maxSize = Module1.ParamMethodMappingMaxSize(vector);
        // Tests old + old/2 > max without computing the sum, so the addition cannot wrap. Example:
        // with max M and old capacity M-1, M - (M-1)/2 is less than M-1, so the result is M.
        if (oldCapacity > maxSize - oldCapacity / 2uL)
        {
            result = maxSize;
        }
        else
        {
            // Example: old capacity 10 gives 15. A request for 12 returns 15, and a request for 20
            // returns 20.
            ulong geometric = oldCapacity + oldCapacity / 2uL;
            // This covers both growth from capacity 0 and requests bigger than the 1.5x step. For
            // example, old capacity 0 with _Newsize 1 yields 1.
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// Obtains the allocator view of the vector and moves [_First, _Last) to _Dest with
    /// MoveParamMethodMappingRange. It returns whatever pointer that move returns.
    /// </summary>
    internal unsafe static DFXParamMethodMappingInfo** CopyParamMethodMappingRange(NativeRecord24M* vector, DFXParamMethodMappingInfo** _First, DFXParamMethodMappingInfo** _Last, DFXParamMethodMappingInfo** _Dest)
    {
        std.ParamMethodMappingAllocator* allocator = Module1.AsParamMethodMappingAllocator(vector);
        return Module1.MoveParamMethodMappingRange(_First, _Last, _Dest, allocator);
    }

    /// <summary>
    /// Requests the byte count that ScaleCountBy8 derives from _Count, and returns the block typed
    /// as an array of parameter-mapping pointers.
    /// </summary>
    internal unsafe static DFXParamMethodMappingInfo** AllocateParamMethodMappings(std.ParamMethodMappingAllocator* allocator, ulong _Count)
    {
        return (DFXParamMethodMappingInfo**)Module1.AllocateBytes(Module1.ScaleCountBy8(_Count));
    }

    /// <summary>
    /// Releases _Count * 8 bytes at _Ptr; for example, 5 entries release 40 bytes. _Count is turned
    /// into a byte size here, so the element count must match the count the block was allocated
    /// for.
    /// </summary>
    internal unsafe static void DeallocateParamMethodMappings(std.ParamMethodMappingAllocator* allocator, DFXParamMethodMappingInfo** _Ptr, ulong _Count)
    {
        Module1.DeallocateBytes((void*)_Ptr, _Count * 8uL);
        return;
    }

    /// <summary>
    /// Same growth rule as ComputeStringGrowthCapacity, using the filter-parameter capacity and
    /// maximum. For example, capacity 4 and _Newsize 5 give 6.
    /// </summary>
    internal unsafe static ulong ComputeFilterParamGrowth(NativeRecord24K* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = Module1.FilterParamCapacity(vector);
        ulong maxSize = Module1.FilterParamMaxSize(vector);
        // Cap test written as subtraction, so old + old/2 is never formed when it could exceed the
        // maximum.
        if (oldCapacity > maxSize - oldCapacity / 2uL)
        {
            result = maxSize;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2uL;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// Moves a filter-parameter range to _Dest through the allocator view of the vector, and
    /// returns the move's result.
    /// </summary>
    internal unsafe static DFXFilterParamInfo** CopyFilterParamRange(NativeRecord24K* vector, DFXFilterParamInfo** _First, DFXFilterParamInfo** _Last, DFXFilterParamInfo** _Dest)
    {
        std.FilterParamAllocator* allocator = Module1.AsFilterParamAllocator(vector);
        return Module1.MoveFilterParamRange(_First, _Last, _Dest, allocator);
    }

    /// <summary>
    /// Allocates the ScaleCountBy8-derived byte count for _Count filter-parameter slots.
    /// </summary>
    internal unsafe static DFXFilterParamInfo** AllocateFilterParams(std.FilterParamAllocator* allocator, ulong _Count)
    {
        return (DFXFilterParamInfo**)Module1.AllocateBytes(Module1.ScaleCountBy8(_Count));
    }

    /// <summary>
    /// Frees _Count * 8 bytes; for example, 3 slots free 24 bytes.
    /// </summary>
    internal unsafe static void DeallocateFilterParams(std.FilterParamAllocator* allocator, DFXFilterParamInfo** _Ptr, ulong _Count)
    {
        Module1.DeallocateBytes((void*)_Ptr, _Count * 8uL);
        return;
    }

    /// <summary>
    /// Growth rule for info-parameter vectors. For example, capacity 2 and _Newsize 3 give 3, since
    /// 2 + 1 = 3.
    /// </summary>
    internal unsafe static ulong ComputeInfoParameterGrowth(NativeRecord24L* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = Module1.InfoParameterCapacity(vector);
        ulong maxSize = Module1.InfoParameterMaxSize(vector);
        if (oldCapacity > maxSize - oldCapacity / 2uL)
        {
            result = maxSize;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2uL;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// Moves info-parameter pointers from [_First, _Last) to _Dest and returns the move's result.
    /// </summary>
    internal unsafe static DFXInfoParameter** CopyInfoParameterRange(NativeRecord24L* vector, DFXInfoParameter** _First, DFXInfoParameter** _Last, DFXInfoParameter** _Dest)
    {
        std.InfoParameterAllocator* allocator = Module1.AsInfoParameterAllocator(vector);
        return Module1.MoveInfoParameterRange(_First, _Last, _Dest, allocator);
    }

    /// <summary>
    /// Allocates the block for _Count info-parameter slots.
    /// </summary>
    internal unsafe static DFXInfoParameter** AllocateInfoParameters(std.InfoParameterAllocator* allocator, ulong _Count)
    {
        return (DFXInfoParameter**)Module1.AllocateBytes(Module1.ScaleCountBy8(_Count));
    }

    /// <summary>
    /// Frees the info-parameter block as _Count * 8 bytes.
    /// </summary>
    internal unsafe static void DeallocateInfoParameters(std.InfoParameterAllocator* allocator, DFXInfoParameter** _Ptr, ulong _Count)
    {
        Module1.DeallocateBytes((void*)_Ptr, _Count * 8uL);
        return;
    }

    /// <summary>
    /// Growth rule for validation-parameter vectors. For example, capacity 1 grows by 0 (1/2 is 0
    /// in integer division), so _Newsize 2 is returned as 2.
    /// </summary>
    internal unsafe static ulong ComputeValidationParamGrowth(NativeRecord24P* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = Module1.ValidationParamCapacity(vector);
        ulong maxSize = Module1.ValidationParamMaxSize(vector);
        if (oldCapacity > maxSize - oldCapacity / 2uL)
        {
            result = maxSize;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2uL;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// Moves validation-parameter pointers to _Dest through the vector's allocator view.
    /// </summary>
    internal unsafe static DFXValidationParamInfo** CopyValidationParamRange(NativeRecord24P* vector, DFXValidationParamInfo** _First, DFXValidationParamInfo** _Last, DFXValidationParamInfo** _Dest)
    {
        std.ValidationParamAllocator* allocator = Module1.AsValidationParamAllocator(vector);
        return Module1.MoveValidationParamRange(_First, _Last, _Dest, allocator);
    }

    /// <summary>
    /// Allocates the block for _Count validation-parameter slots.
    /// </summary>
    internal unsafe static DFXValidationParamInfo** AllocateValidationParams(std.ValidationParamAllocator* allocator, ulong _Count)
    {
        return (DFXValidationParamInfo**)Module1.AllocateBytes(Module1.ScaleCountBy8(_Count));
    }

    /// <summary>
    /// Frees the validation-parameter block as _Count * 8 bytes.
    /// </summary>
    internal unsafe static void DeallocateValidationParams(std.ValidationParamAllocator* allocator, DFXValidationParamInfo** _Ptr, ulong _Count)
    {
        Module1.DeallocateBytes((void*)_Ptr, _Count * 8uL);
        return;
    }

    /// <summary>
    /// Growth rule for expression-definition vectors, capped at the value from
    /// ExpressionDefMaxSize.
    /// </summary>
    internal unsafe static ulong ComputeExpressionDefGrowth(NativeRecord24J* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = Module1.ExpressionDefCapacity(vector);
        ulong maxSize = Module1.ExpressionDefMaxSize(vector);
        if (oldCapacity > maxSize - oldCapacity / 2uL)
        {
            result = maxSize;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2uL;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// Moves expression-definition pointers to _Dest through the allocator view of the vector.
    /// </summary>
    internal unsafe static DFXExpressionDef** CopyExpressionDefRange(NativeRecord24J* vector, DFXExpressionDef** _First, DFXExpressionDef** _Last, DFXExpressionDef** _Dest)
    {
        std.ExpressionDefAllocator* allocator = Module1.AsExpressionDefAllocator(vector);
        return Module1.MoveExpressionDefRange(_First, _Last, _Dest, allocator);
    }

    /// <summary>
    /// Allocates the block for _Count expression-definition slots.
    /// </summary>
    internal unsafe static DFXExpressionDef** AllocateExpressionDefs(std.ExpressionDefAllocator* allocator, ulong _Count)
    {
        return (DFXExpressionDef**)Module1.AllocateBytes(Module1.ScaleCountBy8(_Count));
    }

    /// <summary>
    /// Frees _Count * 8 bytes of expression-definition slots.
    /// </summary>
    internal unsafe static void DeallocateExpressionDefs(std.ExpressionDefAllocator* allocator, DFXExpressionDef** _Ptr, ulong _Count)
    {
        Module1.DeallocateBytes((void*)_Ptr, _Count * 8uL);
        return;
    }

    /// <summary>
    /// Growth rule for constraint-definition vectors; same arithmetic and overflow guard as the
    /// others.
    /// </summary>
    internal unsafe static ulong ComputeConstraintDefGrowth(NativeRecord24G* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = Module1.ConstraintDefCapacity(vector);
        ulong maxSize = Module1.ConstraintDefMaxSize(vector);
        if (oldCapacity > maxSize - oldCapacity / 2uL)
        {
            result = maxSize;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2uL;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// AsConstraintDefAllocator returns the vector's own address, so the move runs with the vector
    /// record viewed as its allocator.
    /// </summary>
    internal unsafe static DFXConstraintDef** CopyConstraintDefRange(NativeRecord24G* vector, DFXConstraintDef** _First, DFXConstraintDef** _Last, DFXConstraintDef** _Dest)
    {
        std.ConstraintDefAllocator* allocator = Module1.AsConstraintDefAllocator(vector);
        return Module1.MoveConstraintDefRange(_First, _Last, _Dest, allocator);
    }

    /// <summary>
    /// Allocates the block for _Count constraint-definition slots.
    /// </summary>
    internal unsafe static DFXConstraintDef** AllocateConstraintDefs(std.ConstraintDefAllocator* allocator, ulong _Count)
    {
        return (DFXConstraintDef**)Module1.AllocateBytes(Module1.ScaleCountBy8(_Count));
    }

    /// <summary>
    /// Frees _Count * 8 bytes of constraint-definition slots.
    /// </summary>
    internal unsafe static void DeallocateConstraintDefs(std.ConstraintDefAllocator* allocator, DFXConstraintDef** _Ptr, ulong _Count)
    {
        Module1.DeallocateBytes((void*)_Ptr, _Count * 8uL);
        return;
    }

    /// <summary>
    /// Growth rule for expression vectors, using ExpressionCapacity and ExpressionMaxSize.
    /// </summary>
    internal unsafe static ulong ComputeExpressionGrowth(NativeRecord24I* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = Module1.ExpressionCapacity(vector);
        ulong maxSize = Module1.ExpressionMaxSize(vector);
        if (oldCapacity > maxSize - oldCapacity / 2uL)
        {
            result = maxSize;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2uL;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// Unlike the parameter kinds, the allocator comes from CastExpressionListToBase followed by a
    /// cast, not from an As helper. The move result is returned unchanged.
    /// </summary>
    internal unsafe static DFXExpression** CopyExpressionRange(NativeRecord24I* vector, DFXExpression** _First, DFXExpression** _Last, DFXExpression** _Dest)
    {
        DFXExpression** result;
        std.ExpressionAllocator* allocator = (std.ExpressionAllocator*)Module1.CastExpressionListToBase(vector);
        result = Module1.MoveExpressionRange(_First, _Last, _Dest, allocator);
        return result;
    }

    /// <summary>
    /// Allocates the block for _Count expression slots.
    /// </summary>
    internal unsafe static DFXExpression** AllocateExpressions(std.ExpressionAllocator* allocator, ulong _Count)
    {
        return (DFXExpression**)Module1.AllocateBytes(Module1.ScaleCountBy8(_Count));
    }

    /// <summary>
    /// Growth rule for constraint-info vectors.
    /// </summary>
    internal unsafe static ulong ComputeConstraintInfoGrowth(NativeRecord24H* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = Module1.ConstraintInfoCapacity(vector);
        ulong maxSize = Module1.ConstraintInfoMaxSize(vector);
        if (oldCapacity > maxSize - oldCapacity / 2uL)
        {
            result = maxSize;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2uL;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// Gets the allocator through CastConstraintListToBase and then moves the constraint-info range
    /// to _Dest.
    /// </summary>
    internal unsafe static DFXConstraintInfo** CopyConstraintInfoRange(NativeRecord24H* vector, DFXConstraintInfo** _First, DFXConstraintInfo** _Last, DFXConstraintInfo** _Dest)
    {
        DFXConstraintInfo** result;
        std.ConstraintInfoAllocator* allocator = (std.ConstraintInfoAllocator*)Module1.CastConstraintListToBase(vector);
        result = Module1.MoveConstraintInfoRange(_First, _Last, _Dest, allocator);
        return result;
    }

    /// <summary>
    /// Allocates the block for _Count constraint-info slots.
    /// </summary>
    internal unsafe static DFXConstraintInfo** AllocateConstraintInfos(std.ConstraintInfoAllocator* allocator, ulong _Count)
    {
        return (DFXConstraintInfo**)Module1.AllocateBytes(Module1.ScaleCountBy8(_Count));
    }

    /// <summary>
    /// Growth rule for operator vectors. The arithmetic is the same; only the capacity and maximum
    /// helpers differ.
    /// </summary>
    internal unsafe static ulong ComputeOperatorGrowth(NativeRecord24R* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = Module1.OperatorCapacity(vector);
        ulong maxSize = Module1.OperatorMaxSize(vector);
        if (oldCapacity > maxSize - oldCapacity / 2uL)
        {
            result = maxSize;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2uL;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// Gets the allocator through CastOperatorListToBase and moves the four-byte operator values to
    /// _Dest.
    /// </summary>
    internal unsafe static DfmOperator_e* CopyOperatorRange(NativeRecord24R* vector, DfmOperator_e* _First, DfmOperator_e* _Last, DfmOperator_e* _Dest)
    {
        DfmOperator_e* result;
        std.OperatorAllocator* allocator = (std.OperatorAllocator*)Module1.CastOperatorListToBase(vector);
        result = Module1.MoveOperatorRange(_First, _Last, _Dest, allocator);
        return result;
    }

    /// <summary>
    /// Operators use ScaleCountBy4 instead of ScaleCountBy8, matching their 4-byte copies.
    /// </summary>
    internal unsafe static DfmOperator_e* AllocateOperators(std.OperatorAllocator* allocator, ulong _Count)
    {
        return (DfmOperator_e*)Module1.AllocateBytes(Module1.ScaleCountBy4(_Count));
    }

    /// <summary>
    /// Views the vector record as storage and casts it to an allocator, so the result has the
    /// vector's address.
    /// </summary>
    internal unsafe static std.ParamMethodMappingAllocator* GetParamMethodAllocator(NativeRecord24M* vector)
    {
        std.ParamMethodMappingStorage* storage = (std.ParamMethodMappingStorage*)vector;
        return Module1.CastParamMethodAllocator(storage);
    }

    /// <summary>
    /// Performs the same move as CopyParamMethodMappingRange, but drops the returned pointer. The
    /// tag is not read.
    /// </summary>
    internal unsafe static void CopyParamMethodMappingRangeTagged(NativeRecord24M* vector, DFXParamMethodMappingInfo** _First, DFXParamMethodMappingInfo** _Last, DFXParamMethodMappingInfo** _Dest, std.RangeTag tag)
    {
        std.ParamMethodMappingAllocator* allocator = Module1.AsParamMethodMappingAllocator(vector);
        Module1.MoveParamMethodMappingRange(_First, _Last, _Dest, allocator);
        return;
    }

    /// <summary>
    /// Equals 2^61 - 1, the largest count whose size at 8 bytes per slot still fits in a ulong.
    /// This also bounds the growth results.
    /// </summary>
    internal unsafe static ulong MaxParamMethodMappingCount(std.ParamMethodMappingAllocator* allocator)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Casts the vector record to filter-parameter storage and then to its allocator, keeping the
    /// same address.
    /// </summary>
    internal unsafe static std.FilterParamAllocator* GetFilterParamAllocator(NativeRecord24K* vector)
    {
        std.FilterParamStorage* storage = (std.FilterParamStorage*)vector;
        return Module1.CastFilterParamAllocator(storage);
    }

    /// <summary>
    /// Moves the filter-parameter range and discards the returned pointer.
    /// </summary>
    internal unsafe static void CopyFilterParamRangeTagged(NativeRecord24K* vector, DFXFilterParamInfo** _First, DFXFilterParamInfo** _Last, DFXFilterParamInfo** _Dest, std.RangeTag tag)
    {
        std.FilterParamAllocator* allocator = Module1.AsFilterParamAllocator(vector);
        Module1.MoveFilterParamRange(_First, _Last, _Dest, allocator);
        return;
    }

    /// <summary>
    /// 2^61 - 1 slots of 8 bytes, so count * 8 cannot wrap.
    /// </summary>
    internal unsafe static ulong MaxFilterParamCount(std.FilterParamAllocator* allocator)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Casts the vector record to info-parameter storage, then to its allocator.
    /// </summary>
    internal unsafe static std.InfoParameterAllocator* GetInfoParameterAllocator(NativeRecord24L* vector)
    {
        std.InfoParameterStorage* storage = (std.InfoParameterStorage*)vector;
        return Module1.CastInfoParameterAllocator(storage);
    }

    /// <summary>
    /// Moves the info-parameter range and discards the result.
    /// </summary>
    internal unsafe static void CopyInfoParameterRangeTagged(NativeRecord24L* vector, DFXInfoParameter** _First, DFXInfoParameter** _Last, DFXInfoParameter** _Dest, std.RangeTag tag)
    {
        std.InfoParameterAllocator* allocator = Module1.AsInfoParameterAllocator(vector);
        Module1.MoveInfoParameterRange(_First, _Last, _Dest, allocator);
        return;
    }

    /// <summary>
    /// Same 2^61 - 1 limit for 8-byte info-parameter slots.
    /// </summary>
    internal unsafe static ulong MaxInfoParameterCount(std.InfoParameterAllocator* allocator)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Casts the vector record to validation-parameter storage, then to its allocator.
    /// </summary>
    internal unsafe static std.ValidationParamAllocator* GetValidationParamAllocator(NativeRecord24P* vector)
    {
        std.ValidationParamStorage* storage = (std.ValidationParamStorage*)vector;
        return Module1.CastValidationParamAllocator(storage);
    }

    /// <summary>
    /// Moves the validation-parameter range and discards the result.
    /// </summary>
    internal unsafe static void CopyValidationParamRangeTagged(NativeRecord24P* vector, DFXValidationParamInfo** _First, DFXValidationParamInfo** _Last, DFXValidationParamInfo** _Dest, std.RangeTag tag)
    {
        std.ValidationParamAllocator* allocator = Module1.AsValidationParamAllocator(vector);
        Module1.MoveValidationParamRange(_First, _Last, _Dest, allocator);
        return;
    }

    /// <summary>
    /// Same 2^61 - 1 limit for 8-byte validation-parameter slots.
    /// </summary>
    internal unsafe static ulong MaxValidationParamCount(std.ValidationParamAllocator* allocator)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Casts the vector record to expression-definition storage, then to its allocator.
    /// </summary>
    internal unsafe static std.ExpressionDefAllocator* GetExpressionDefAllocator(NativeRecord24J* vector)
    {
        std.ExpressionDefStorage* storage = (std.ExpressionDefStorage*)vector;
        return Module1.CastExpressionDefAllocator(storage);
    }

    /// <summary>
    /// Moves the expression-definition range and discards the result.
    /// </summary>
    internal unsafe static void CopyExpressionDefRangeTagged(NativeRecord24J* vector, DFXExpressionDef** _First, DFXExpressionDef** _Last, DFXExpressionDef** _Dest, std.RangeTag tag)
    {
        std.ExpressionDefAllocator* allocator = Module1.AsExpressionDefAllocator(vector);
        Module1.MoveExpressionDefRange(_First, _Last, _Dest, allocator);
        return;
    }

    /// <summary>
    /// Same 2^61 - 1 limit for 8-byte expression-definition slots.
    /// </summary>
    internal unsafe static ulong MaxExpressionDefCount(std.ExpressionDefAllocator* allocator)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Casts the vector record to constraint-definition storage, then to its allocator.
    /// </summary>
    internal unsafe static std.ConstraintDefAllocator* GetConstraintDefAllocator(NativeRecord24G* vector)
    {
        std.ConstraintDefStorage* storage = (std.ConstraintDefStorage*)vector;
        return Module1.CastConstraintDefAllocator(storage);
    }

    /// <summary>
    /// Moves the constraint-definition range and discards the result.
    /// </summary>
    internal unsafe static void CopyConstraintDefRangeTagged(NativeRecord24G* vector, DFXConstraintDef** _First, DFXConstraintDef** _Last, DFXConstraintDef** _Dest, std.RangeTag tag)
    {
        std.ConstraintDefAllocator* allocator = Module1.AsConstraintDefAllocator(vector);
        Module1.MoveConstraintDefRange(_First, _Last, _Dest, allocator);
        return;
    }

    /// <summary>
    /// Same 2^61 - 1 limit for 8-byte constraint-definition slots.
    /// </summary>
    internal unsafe static ulong MaxConstraintDefCount(std.ConstraintDefAllocator* allocator)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Casts the vector record to expression storage and then to its allocator with
    /// CastExpressionAllocator.
    /// </summary>
    internal unsafe static std.ExpressionAllocator* GetExpressionAllocator(NativeRecord24I* vector)
    {
        std.ExpressionStorage* storage = (std.ExpressionStorage*)vector;
        return Module1.CastExpressionAllocator(storage);
    }

    /// <summary>
    /// Moves the expression range through the list-to-base allocator and discards the result.
    /// </summary>
    internal unsafe static void CopyExpressionRangeTagged(NativeRecord24I* vector, DFXExpression** _First, DFXExpression** _Last, DFXExpression** _Dest, std.RangeTag tag)
    {
        std.ExpressionAllocator* allocator = (std.ExpressionAllocator*)Module1.CastExpressionListToBase(vector);
        Module1.MoveExpressionRange(_First, _Last, _Dest, allocator);
        return;
    }

    /// <summary>
    /// Same 2^61 - 1 limit for 8-byte expression slots.
    /// </summary>
    internal unsafe static ulong MaxExpressionCount(std.ExpressionAllocator* allocator)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Casts the vector record to constraint-info storage, then to its allocator.
    /// </summary>
    internal unsafe static std.ConstraintInfoAllocator* GetConstraintInfoAllocator(NativeRecord24H* vector)
    {
        std.ConstraintInfoStorage* storage = (std.ConstraintInfoStorage*)vector;
        return Module1.CastConstraintInfoAllocator(storage);
    }

    /// <summary>
    /// Moves the constraint-info range through the list-to-base allocator and discards the result.
    /// </summary>
    internal unsafe static void CopyConstraintInfoRangeTagged(NativeRecord24H* vector, DFXConstraintInfo** _First, DFXConstraintInfo** _Last, DFXConstraintInfo** _Dest, std.RangeTag tag)
    {
        std.ConstraintInfoAllocator* allocator = (std.ConstraintInfoAllocator*)Module1.CastConstraintListToBase(vector);
        Module1.MoveConstraintInfoRange(_First, _Last, _Dest, allocator);
        return;
    }

    /// <summary>
    /// Same 2^61 - 1 limit for 8-byte constraint-info slots.
    /// </summary>
    internal unsafe static ulong MaxConstraintInfoCount(std.ConstraintInfoAllocator* allocator)
    {
        return 2305843009213693951uL;
    }

    /// <summary>
    /// Casts the vector record to operator storage, then to its allocator.
    /// </summary>
    internal unsafe static std.OperatorAllocator* GetOperatorAllocator(NativeRecord24R* vector)
    {
        std.OperatorStorage* storage = (std.OperatorStorage*)vector;
        return Module1.CastOperatorAllocator(storage);
    }

    /// <summary>
    /// Moves the operator range through the list-to-base allocator and discards the result.
    /// </summary>
    internal unsafe static void CopyOperatorRangeTagged(NativeRecord24R* vector, DfmOperator_e* _First, DfmOperator_e* _Last, DfmOperator_e* _Dest, std.RangeTag tag)
    {
        std.OperatorAllocator* allocator = (std.OperatorAllocator*)Module1.CastOperatorListToBase(vector);
        Module1.MoveOperatorRange(_First, _Last, _Dest, allocator);
        return;
    }

    /// <summary>
    /// Operators are 4 bytes, so the limit is 2^62 - 1. That count times 4 still fits in a ulong.
    /// </summary>
    internal unsafe static ulong MaxOperatorCount(std.OperatorAllocator* allocator)
    {
        return 4611686018427387903uL;
    }

    /// <summary>
    /// Plain cast that keeps the address, used by GetParamMethodAllocator.
    /// </summary>
    internal unsafe static std.ParamMethodMappingAllocator* CastParamMethodAllocator(std.ParamMethodMappingStorage* storage)
    {
        return (std.ParamMethodMappingAllocator*)storage;
    }

    internal unsafe static std.FilterParamAllocator* CastFilterParamAllocator(std.FilterParamStorage* storage)
    {
        return (std.FilterParamAllocator*)storage;
    }

    internal unsafe static std.InfoParameterAllocator* CastInfoParameterAllocator(std.InfoParameterStorage* storage)
    {
        return (std.InfoParameterAllocator*)storage;
    }

    internal unsafe static std.ValidationParamAllocator* CastValidationParamAllocator(std.ValidationParamStorage* storage)
    {
        return (std.ValidationParamAllocator*)storage;
    }

    internal unsafe static std.ExpressionDefAllocator* CastExpressionDefAllocator(std.ExpressionDefStorage* storage)
    {
        return (std.ExpressionDefAllocator*)storage;
    }

    internal unsafe static std.ConstraintDefAllocator* CastConstraintDefAllocator(std.ConstraintDefStorage* storage)
    {
        return (std.ConstraintDefAllocator*)storage;
    }

    internal unsafe static std.ExpressionAllocator* CastExpressionAllocator(std.ExpressionStorage* storage)
    {
        return (std.ExpressionAllocator*)storage;
    }

    internal unsafe static std.ConstraintInfoAllocator* CastConstraintInfoAllocator(std.ConstraintInfoStorage* storage)
    {
        return (std.ConstraintInfoAllocator*)storage;
    }

    internal unsafe static std.OperatorAllocator* CastOperatorAllocator(std.OperatorStorage* storage)
    {
        return (std.OperatorAllocator*)storage;
    }

    /// <summary>
    /// Initialises the holder by copying the 8-byte document pointer stored at document into the
    /// holder's first eight bytes, then returns the holder. The document is shared, not copied, and
    /// the tag argument is not read.
    /// </summary>
    internal unsafe static std.XmlDocumentHolder* ConstructXmlDocumentHolder(std.XmlDocumentHolder* holder, std._Zero_then_variadic_args_t tag, DfmXMLDocument** document)
    {
        DfmXMLDocument** source = Module1.XmlDocumentPtrArg(document);
        *(long*)holder = *(long*)source;
        return holder;
    }

    /// <summary>
    /// Returns the slot address as void*. The Construct and Copy helpers pass it to
    /// PlacementAllocate.
    /// </summary>
    internal unsafe static void* ParamMethodMappingAddress(DFXParamMethodMappingInfo** _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* FilterParamAddress(DFXFilterParamInfo** _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* InfoParameterAddress(DFXInfoParameter** _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* ValidationParamAddress(DFXValidationParamInfo** _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* ExpressionDefAddress(DFXExpressionDef** _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* ConstraintDefAddress(DFXConstraintDef** _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* ExpressionAddress(DFXExpression** _It)
    {
        return (void*)_It;
    }

    internal unsafe static void* ConstraintInfoAddress(DFXConstraintInfo** _It)
    {
        return (void*)_It;
    }

    /// <summary>
    /// Returns the address of a 4-byte operator slot as void*.
    /// </summary>
    internal unsafe static void* OperatorAddress(DfmOperator_e* _It)
    {
        return (void*)_It;
    }

    /// <summary>
    /// Dereferences one level, returning the slot pointer held at _It.
    /// </summary>
    internal unsafe static DFXParamMethodMappingInfo** LoadParamMethodMappingPtr(DFXParamMethodMappingInfo*** _It)
    {
        return *_It;
    }

    internal unsafe static DFXFilterParamInfo** LoadFilterParamPtr(DFXFilterParamInfo*** _It)
    {
        return *_It;
    }

    internal unsafe static DFXInfoParameter** LoadInfoParameterPtr(DFXInfoParameter*** _It)
    {
        return *_It;
    }

    internal unsafe static DFXValidationParamInfo** LoadValidationParamPtr(DFXValidationParamInfo*** _It)
    {
        return *_It;
    }

    internal unsafe static DFXExpressionDef** LoadExpressionDefPtr(DFXExpressionDef*** _It)
    {
        return *_It;
    }

    internal unsafe static DFXConstraintDef** LoadConstraintDefPtr(DFXConstraintDef*** _It)
    {
        return *_It;
    }

    internal unsafe static DFXExpression** LoadExpressionPtr(DFXExpression*** _It)
    {
        return *_It;
    }

    internal unsafe static DFXConstraintInfo** LoadConstraintInfoPtr(DFXConstraintInfo*** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Reads the operator slot pointer stored at _It.
    /// </summary>
    internal unsafe static DfmOperator_e* LoadOperatorPtr(DfmOperator_e** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Returns _Arg unchanged; ConstructXmlDocumentHolder reads the document pointer through it.
    /// </summary>
    internal unsafe static DfmXMLDocument** XmlDocumentPtrArg(DfmXMLDocument** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal unsafe static DFXParamMethodMappingInfo** PassParamMethodMappingArg(DFXParamMethodMappingInfo** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Dereferences _Val once to get the parameter-mapping slot pointer.
    /// </summary>
    internal unsafe static DFXParamMethodMappingInfo** LoadParamMethodMappingValue(DFXParamMethodMappingInfo*** _Val)
    {
        return *_Val;
    }

    internal unsafe static DFXFilterParamInfo** PassFilterParamArg(DFXFilterParamInfo** _Arg)
    {
        return _Arg;
    }

    internal unsafe static DFXFilterParamInfo** LoadFilterParamValue(DFXFilterParamInfo*** _Val)
    {
        return *_Val;
    }

    internal unsafe static DFXInfoParameter** PassInfoParameterArg(DFXInfoParameter** _Arg)
    {
        return _Arg;
    }

    internal unsafe static DFXInfoParameter** LoadInfoParameterValue(DFXInfoParameter*** _Val)
    {
        return *_Val;
    }

    internal unsafe static DFXValidationParamInfo** PassValidationParamArg(DFXValidationParamInfo** _Arg)
    {
        return _Arg;
    }

    internal unsafe static DFXValidationParamInfo** LoadValidationParamValue(DFXValidationParamInfo*** _Val)
    {
        return *_Val;
    }

    internal unsafe static DFXExpressionDef** PassExpressionDefArg(DFXExpressionDef** _Arg)
    {
        return _Arg;
    }

    internal unsafe static DFXExpressionDef** LoadExpressionDefValue(DFXExpressionDef*** _Val)
    {
        return *_Val;
    }

    internal unsafe static DFXConstraintDef** PassConstraintDefArg(DFXConstraintDef** _Arg)
    {
        return _Arg;
    }

    internal unsafe static DFXConstraintDef** LoadConstraintDefValue(DFXConstraintDef*** _Val)
    {
        return *_Val;
    }

    internal unsafe static DFXExpression** PassExpressionArg(DFXExpression** _Arg)
    {
        return _Arg;
    }

    internal unsafe static DFXExpression** LoadExpressionValue(DFXExpression*** _Val)
    {
        return *_Val;
    }

    internal unsafe static DFXConstraintInfo** PassConstraintInfoArg(DFXConstraintInfo** _Arg)
    {
        return _Arg;
    }

    internal unsafe static DFXConstraintInfo** LoadConstraintInfoValue(DFXConstraintInfo*** _Val)
    {
        return *_Val;
    }

    /// <summary>
    /// Reads the operator pointer held at _Val.
    /// </summary>
    internal unsafe static DfmOperator_e* LoadOperatorValue(DfmOperator_e** _Val)
    {
        return *_Val;
    }

    /// <summary>
    /// Returns _Arg unchanged; it is the source pointer for CopyParamMethodMappingAt.
    /// </summary>
    internal unsafe static DFXParamMethodMappingInfo** ForwardParamMethodMappingArg(DFXParamMethodMappingInfo** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Gives the same result as ConstructParamMethodMappingAt. It writes the 8-byte pointer held at
    /// value into slot _Ptr, so both end up referring to one object.
    /// </summary>
    internal unsafe static void CopyParamMethodMappingAt(std.ParamMethodMappingAllocator* allocator, DFXParamMethodMappingInfo** _Ptr, DFXParamMethodMappingInfo** value)
    {
        DFXParamMethodMappingInfo** _StrVal = Module1.ForwardParamMethodMappingArg(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ParamMethodMappingAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    internal unsafe static DFXFilterParamInfo** ForwardFilterParamArg(DFXFilterParamInfo** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the filter-parameter pointer at value into slot _Ptr with one 8-byte store.
    /// </summary>
    internal unsafe static void CopyFilterParamAt(std.FilterParamAllocator* allocator, DFXFilterParamInfo** _Ptr, DFXFilterParamInfo** value)
    {
        DFXFilterParamInfo** _StrVal = Module1.ForwardFilterParamArg(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.FilterParamAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    internal unsafe static DFXInfoParameter** ForwardInfoParameterArg(DFXInfoParameter** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the info-parameter pointer at value into slot _Ptr.
    /// </summary>
    internal unsafe static void CopyInfoParameterAt(std.InfoParameterAllocator* allocator, DFXInfoParameter** _Ptr, DFXInfoParameter** value)
    {
        DFXInfoParameter** _StrVal = Module1.ForwardInfoParameterArg(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.InfoParameterAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    internal unsafe static DFXValidationParamInfo** ForwardValidationParamArg(DFXValidationParamInfo** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the validation-parameter pointer at value into slot _Ptr.
    /// </summary>
    internal unsafe static void CopyValidationParamAt(std.ValidationParamAllocator* allocator, DFXValidationParamInfo** _Ptr, DFXValidationParamInfo** value)
    {
        DFXValidationParamInfo** _StrVal = Module1.ForwardValidationParamArg(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ValidationParamAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    internal unsafe static DFXExpressionDef** ForwardExpressionDefArg(DFXExpressionDef** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the expression-definition pointer at value into slot _Ptr.
    /// </summary>
    internal unsafe static void CopyExpressionDefAt(std.ExpressionDefAllocator* allocator, DFXExpressionDef** _Ptr, DFXExpressionDef** value)
    {
        DFXExpressionDef** _StrVal = Module1.ForwardExpressionDefArg(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ExpressionDefAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    internal unsafe static DFXConstraintDef** ForwardConstraintDefArg(DFXConstraintDef** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the constraint-definition pointer at value into slot _Ptr.
    /// </summary>
    internal unsafe static void CopyConstraintDefAt(std.ConstraintDefAllocator* allocator, DFXConstraintDef** _Ptr, DFXConstraintDef** value)
    {
        DFXConstraintDef** _StrVal = Module1.ForwardConstraintDefArg(value);
        *(long*)Module1.PlacementAllocate(8uL, Module1.ConstraintDefAddress(_Ptr)) = *(long*)_StrVal;
        return;
    }

    /// <summary>
    /// Returns _Arg unchanged, like the other Forward helpers for pointer elements.
    /// </summary>
    internal unsafe static DFXExpression** ForwardExpressionArg(DFXExpression** _Arg)
    {
        return _Arg;
    }
}
