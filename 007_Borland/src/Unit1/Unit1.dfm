object Form1: TForm1
  Left = 540
  Top = 120
  Caption = 'Klient'
  ClientHeight = 260
  ClientWidth = 320
  object Label1: TLabel
    Left = 8
    Top = 12
    Caption = 'Host:'
  end
  object Label2: TLabel
    Left = 8
    Top = 44
    Caption = 'Port:'
  end
  object Edit1: TEdit
    Left = 80
    Top = 8
    Width = 121
    Height = 21
    TabOrder = 0
    Text = '127.0.0.1'
  end
  object Edit2: TEdit
    Left = 80
    Top = 40
    Width = 121
    Height = 21
    TabOrder = 1
    Text = '9000'
  end
  object Button1: TButton
    Left = 216
    Top = 8
    Width = 89
    Height = 25
    Caption = 'Po'#322#261'cz'
    TabOrder = 2
    OnClick = Button1Click
  end
  object Button2: TButton
    Left = 216
    Top = 36
    Width = 89
    Height = 25
    Caption = 'Roz'#322#261'cz'
    TabOrder = 3
    OnClick = Button2Click
  end
  object Memo1: TMemo
    Left = 8
    Top = 72
    Width = 297
    Height = 177
    TabOrder = 4
  end
  object IdTCPClient1: TIdTCPClient
  end
end
