object Form1: TForm1
  Left = 200
  Top = 100
  Caption = 'Komunikator'
  ClientHeight = 356
  ClientWidth = 520
  OnCreate = FormCreate
  OnClose = FormClose
  object GroupBox1: TGroupBox
    Left = 8
    Top = 8
    Width = 185
    Height = 340
    Caption = 'Kontakty'
    TabOrder = 0
    object ListBox1: TListBox
      Left = 8
      Top = 20
      Width = 169
      Height = 220
      TabOrder = 0
    end
    object Edit2: TEdit
      Left = 8
      Top = 248
      Width = 169
      Height = 21
      TabOrder = 1
    end
    object Button4: TButton
      Left = 8
      Top = 276
      Width = 169
      Height = 25
      Caption = 'Dodaj kontakt'
      TabOrder = 2
      OnClick = Button4Click
    end
    object Button1: TButton
      Left = 8
      Top = 306
      Width = 80
      Height = 25
      Caption = 'Po'#322#261'cz'
      TabOrder = 3
      OnClick = Button1Click
    end
    object Button3: TButton
      Left = 97
      Top = 306
      Width = 80
      Height = 25
      Caption = 'Roz'#322#261'cz'
      TabOrder = 4
      OnClick = Button3Click
    end
  end
  object Edit3: TEdit
    Left = 200
    Top = 8
    Width = 120
    Height = 21
    TabOrder = 1
    Text = 'Ja'
  end
  object ListBox2: TListBox
    Left = 200
    Top = 36
    Width = 312
    Height = 280
    TabOrder = 2
  end
  object Edit1: TEdit
    Left = 200
    Top = 324
    Width = 230
    Height = 21
    TabOrder = 3
    OnKeyDown = Edit1KeyDown
  end
  object Button2: TButton
    Left = 436
    Top = 322
    Width = 76
    Height = 25
    Caption = 'Wy'#347'lij'
    TabOrder = 4
    OnClick = Button2Click
  end
  object IdTCPServer1: TIdTCPServer
    Active = True
    DefaultPort = 9876
    OnConnect = IdTCPServer1Connect
    OnExecute = IdTCPServer1Execute
    OnDisconnect = IdTCPServer1Disconnect
  end
  object IdTCPClient1: TIdTCPClient
    Port = 9876
  end
end
