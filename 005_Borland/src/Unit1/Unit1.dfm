object Form1: TForm1
  Left = 200
  Top = 120
  Caption = 'Klient FTP'
  ClientHeight = 448
  ClientWidth = 568
  object GroupBox1: TGroupBox
    Left = 8
    Top = 8
    Width = 552
    Height = 80
    Caption = 'Serwer, użytkownik, hasło'
    TabOrder = 0
    object Edit1: TEdit
      Left = 8
      Top = 20
      Width = 160
      Height = 21
      TabOrder = 0
      Text = 'localhost'
    end
    object Edit2: TEdit
      Left = 176
      Top = 20
      Width = 120
      Height = 21
      TabOrder = 1
    end
    object Edit3: TEdit
      Left = 304
      Top = 20
      Width = 120
      Height = 21
      TabOrder = 2
    end
    object Button1: TButton
      Left = 440
      Top = 18
      Width = 104
      Height = 25
      Caption = 'Połącz'
      TabOrder = 3
      OnClick = Button1Click
    end
    object CheckBox1: TCheckBox
      Left = 8
      Top = 50
      Width = 200
      Height = 20
      Caption = 'Tryb pasywny'
      TabOrder = 4
      OnClick = CheckBox1Click
    end
  end
  object GroupBox2: TGroupBox
    Left = 8
    Top = 96
    Width = 368
    Height = 256
    Caption = 'Pliki na serwerze'
    TabOrder = 1
    object Label1: TLabel
      Left = 8
      Top = 22
      Caption = 'Katalog:'
    end
    object Edit4: TEdit
      Left = 72
      Top = 18
      Width = 288
      Height = 21
      TabOrder = 0
    end
    object ListBox1: TListBox
      Left = 8
      Top = 46
      Width = 352
      Height = 168
      TabOrder = 1
      OnDblClick = ListBox1DblClick
    end
    object Button4: TButton
      Left = 8
      Top = 222
      Width = 104
      Height = 25
      Caption = 'W górę'
      TabOrder = 2
      OnClick = Button4Click
    end
    object Button5: TButton
      Left = 120
      Top = 222
      Width = 116
      Height = 25
      Caption = 'Nowy katalog'
      TabOrder = 3
      OnClick = Button5Click
    end
    object Button6: TButton
      Left = 244
      Top = 222
      Width = 116
      Height = 25
      Caption = 'Usuń katalog'
      TabOrder = 4
      OnClick = Button6Click
    end
  end
  object GroupBox3: TGroupBox
    Left = 384
    Top = 96
    Width = 176
    Height = 256
    Caption = 'Przesyłanie'
    TabOrder = 2
    object Label2: TLabel
      Left = 8
      Top = 22
      Caption = 'Katalog lokalny:'
    end
    object Edit5: TEdit
      Left = 8
      Top = 42
      Width = 160
      Height = 21
      TabOrder = 0
    end
    object Button2: TButton
      Left = 8
      Top = 74
      Width = 160
      Height = 25
      Caption = 'Pobierz'
      TabOrder = 1
      OnClick = Button2Click
    end
    object Button3: TButton
      Left = 8
      Top = 106
      Width = 160
      Height = 25
      Caption = 'Wyślij...'
      TabOrder = 2
      OnClick = Button3Click
    end
  end
  object Memo1: TMemo
    Left = 8
    Top = 360
    Width = 552
    Height = 80
    TabOrder = 3
  end
  object IdFTP1: TIdFTP
  end
  object OpenDialog1: TOpenDialog
  end
  object Timer1: TTimer
    Interval = 30000
    OnTimer = Timer1Timer
  end
end
