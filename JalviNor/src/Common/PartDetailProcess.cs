namespace JalviNor
{
    public static class PartDetailProcess
    {
        public const int AttachNote = 901;
        public const int AttachMaterial = 905;
        public const int AddMaterial = 904;
        public const int AttachEquipment = 903;
        public const int AttachLabor = 902;
    }
}
