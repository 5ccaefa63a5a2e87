public class FB_Score { }
