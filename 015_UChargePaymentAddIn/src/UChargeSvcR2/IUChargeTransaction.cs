using ObvoTro;

namespace UChargePaymentAddIn.UChargeSvcR2 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://paysvc.example/", ConfigurationName="UChargeSvcR2.IUChargeTransaction")]
    public interface IUChargeTransaction {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/DoTransaction", ReplyAction="http://paysvc.example/IUChargeTransaction/DoTransactionResponse")]
        UCResponse DoTransaction(UCRequest ucCR);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/DoDialTransaction", ReplyAction="http://paysvc.example/IUChargeTransaction/DoDialTransactionResponse")]
        UCSocketData DoDialTransaction(UCSocketData ucData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/DoFlexgiftTransaction", ReplyAction="http://paysvc.example/IUChargeTransaction/DoFlexgiftTransactionResponse")]
        FlexgiftResponse DoFlexgiftTransaction(FlexgiftRequest ucData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/DoFlexgiftReportTransaction", ReplyAction="http://paysvc.example/IUChargeTransaction/DoFlexgiftReportTransactionResponse")]
        FlexgiftReportResponse DoFlexgiftReportTransaction(FlexgiftRequest ucData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/IsValidAmexCard", ReplyAction="http://paysvc.example/IUChargeTransaction/IsValidAmexCardResponse")]
        string IsValidAmexCard(string cardNum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/IsValidMasterCard", ReplyAction="http://paysvc.example/IUChargeTransaction/IsValidMasterCardResponse")]
        string IsValidMasterCard(string cardNum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/IsValidVisaCard", ReplyAction="http://paysvc.example/IUChargeTransaction/IsValidVisaCardResponse")]
        string IsValidVisaCard(string cardNum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/IsValidDinersClubCard", ReplyAction="http://paysvc.example/IUChargeTransaction/IsValidDinersClubCardResponse")]
        string IsValidDinersClubCard(string cardNum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/IsValidDiscoverCard", ReplyAction="http://paysvc.example/IUChargeTransaction/IsValidDiscoverCardResponse")]
        string IsValidDiscoverCard(string cardNum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/IsValidJcbCard", ReplyAction="http://paysvc.example/IUChargeTransaction/IsValidJcbCardResponse")]
        string IsValidJcbCard(string cardNum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paysvc.example/IUChargeTransaction/IsValidCupCard", ReplyAction="http://paysvc.example/IUChargeTransaction/IsValidCupCardResponse")]
        string IsValidCupCard(string cardNum);
    }
}
