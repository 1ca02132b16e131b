namespace ZalveZa.ProductRegister
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void AddBuyRecordByProductCompletedEventHandler(object sender, AddBuyRecordByProductCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void AddBuyRecordByProduct_AppCompletedEventHandler(object sender, AddBuyRecordByProduct_AppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void AddBuyRecordCompletedEventHandler(object sender, AddBuyRecordCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void AddRENVATORPurchaseApplicationCompletedEventHandler(object sender, AddRENVATORPurchaseApplicationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void ChangeOld_NewCompletedEventHandler(object sender, ChangeOld_NewCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void ChangePhoneCompletedEventHandler(object sender, ChangePhoneCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void CheckFunctionByFactoryCompletedEventHandler(object sender, CheckFunctionByFactoryCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void CheckIsForceUpgradeCompletedEventHandler(object sender, CheckIsForceUpgradeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void CheckOrderFunctionCompletedEventHandler(object sender, CheckOrderFunctionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void CheckRegInfo_AgentCompletedEventHandler(object sender, CheckRegInfo_AgentCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void CheckRegisterInfo4DealerCompletedEventHandler(object sender, CheckRegisterInfo4DealerCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void ExitLoginCompletedEventHandler(object sender, ExitLoginCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetBadApplyRecordCompletedEventHandler(object sender, GetBadApplyRecordCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void GetClearSoftIdentifyCompletedEventHandler(object sender, GetClearSoftIdentifyCompletedEventArgs e);
}
